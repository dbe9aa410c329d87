/*
 * Loads the Settings address into the shared web tab. A refresh bridge, each start and the base
 * class's 401 or 429 handling all request a new Settings URL, and IsHorizontalSwipeLocked follows
 * IsHorizontalScrollDisabled. Swipe locking keeps the base rule, so only left or right swipes
 * unlock.
 */
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.ViewModels.Apps.Invite.Settings;
using Core.Framework.Extension.Application;
using Common.Domain.CId.Configurations;
using Mobile.ViewModels.Base.Tabs;
using Core.Binding;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.Settings
{
    /// <summary>
    /// Settings tab; CurrentUrl follows the view model's link both ways, and CurrentWebViewUrl
    /// the link alone.
    /// </summary>
    public class SettingsTabView : InviteBaseWebViewTabView<ISettingsTabViewModel>
    {
        /// <summary>
        /// Resolved from the shared resolver when the fragment is constructed.
        /// </summary>
        private readonly IUrlUpdateRequester _urlUpdateRequester
            = Resolver.Instance.Resolve<IUrlUpdateRequester>();

        private RefreshUrlJavaScriptBridge? _refreshUrlJavaScriptBridge;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISettingsTabViewModel>, ISettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProperty(this, v => v.IsHorizontalSwipeLocked, vm => vm.IsHorizontalScrollDisabled, Core.Binding.Bindings.BindingMode.OneWay);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _refreshUrlJavaScriptBridge = new RefreshUrlJavaScriptBridge();
            // Paired with the removal in OnLayoutDestroy, so a recreated layout subscribes only
            // once per bridge.
            _refreshUrlJavaScriptBridge.ShouldRefreshUrl += RequestUrlUpdate;

            WebView.AddJavascriptInterface(_refreshUrlJavaScriptBridge, nameof(RefreshUrlJavaScriptBridge));
        }

        public override void OnStart()
        {
            base.OnStart();

            // Every start requests a fresh Settings address.
            RequestUrlUpdate();
        }

        protected override void RequestUrlUpdate()
        {
            // This is the only place the tab names its address kind; the bridge, OnStart and the
            // base error handling all route here.
            _urlUpdateRequester?.RequestUpdate(UrlType.Settings);
        }

        protected override void OnLayoutDestroy()
        {
            if (_refreshUrlJavaScriptBridge is not null)
            {
                _refreshUrlJavaScriptBridge.ShouldRefreshUrl -= RequestUrlUpdate;
            }

            base.OnLayoutDestroy();
        }
    }
}
