/*
 * Holds an immutable description of one asset: its info record, names, type and three flags.
 * AssetId and DisplayName are read through from Info on each access. CalendarAliasOrName picks the
 * alias when set, otherwise the name, and IsJPY tests a code against the JPY constant ignoring
 * case.
 */
using System;
using System.Diagnostics;

namespace Common.Domain.Symbols
{
    [DebuggerDisplay("Name: {Name}")]
    public class Asset : IAsset
    {
        #region Constants

        public const string JPY = "JPY";
        public const string USD = "USD";
        public const string EUR = "EUR";
        public const string GBP = "GBP";
        

        #endregion

        public Asset(IAssetInfo info, string name, string calendarAlias, string description, AssetType assetType, bool isDepositAsset, bool isDepositable, bool isMajor)
        {
            this.Info = info;
            this.Name = name;
            this.CalendarAlias = calendarAlias;
            this.Description = description;
            this.AssetType = assetType;
            this.IsDepositAsset = isDepositAsset;
            this.IsDepositable = isDepositable;
            this.IsMajor = isMajor;
        }

        public long AssetId => Info.Id;

        public IAssetInfo Info { get; }

        public string Name { get; }

        public string CalendarAlias { get; }

        /// <summary>
        /// Null and empty aliases both fall back to Name; for alias "" and name "EUR" the result is
        /// "EUR".
        /// </summary>
        public string CalendarAliasOrName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.CalendarAlias))
                {
                    return CalendarAlias;
                }

                return Name;
            }
        }


        public string Description { get; }
        public AssetType AssetType { get; }
        public bool IsDepositAsset { get; }
        public bool IsDepositable { get; }
        public string DisplayName => Info.DisplayName;

        public bool IsMajor { get; }
        
        /// <summary>
        /// Gives false for null, since string.Equals does not throw on a null argument, and true
        /// for "jpy" or "JPY".
        /// </summary>
        public static bool IsJPY(string asset) => JPY.Equals(asset, StringComparison.OrdinalIgnoreCase);
    }
}
