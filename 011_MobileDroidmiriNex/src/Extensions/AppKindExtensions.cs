/*
 * Maps each AppKind to a navigation menu item resource ID and back, using two static dictionaries
 * built once when the class is first used. The reverse lookup logs and falls back to
 * AppKind.Unknown when an ID has no kind.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Services.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AppKindExtensions
    {
        private static readonly Dictionary<AppKind, int> _kindToIdMap;
        private static readonly Dictionary<int, AppKind> _idToKindMap;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AppKindExtensions));
        
        static AppKindExtensions()
        {
            // The static constructor runs on the first call to either extension method, so this
            // UI-thread check applies to whichever thread makes that first call.
            ThreadAssert.IsUI();
            _kindToIdMap = new Dictionary<AppKind, int>
            {
                {AppKind.Unknown, Resource.Id.nav_app_unknown},
                {AppKind.Self, Resource.Id.nav_app_copy},
                {AppKind.BrokerManagerArea, Resource.Id.nav_broker_manager_area},
                {AppKind.Bond, Resource.Id.nav_bond},
                {AppKind.Copy, Resource.Id.nav_app_copyWBorder}
            };

            // Inverts the forward map; ToDictionary throws on duplicate keys, so every kind must
            // keep a distinct menu item ID.
            _idToKindMap = _kindToIdMap.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        public static int ToMenuItemId(this AppKind appKind)
        {
            // The dictionary indexer throws KeyNotFoundException for a kind missing from the map.
            return _kindToIdMap[appKind];
        }

        public static AppKind MenuItemIdToAppKind(this int menuItemId)
        {  
            ThreadAssert.IsUI();
            if(_idToKindMap.TryGetValue(menuItemId, out AppKind value))
                return value;
            
            _logger.Info($"Can not find value {menuItemId}.");
            _logger.DevError("Can not find value. Return default app");
            return AppKind.Unknown;
        }
    }
}
