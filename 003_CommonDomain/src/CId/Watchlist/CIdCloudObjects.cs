/*
 * Models of objects synced with a cloud store, each with a string key and a version. Watchlists,
 * their items, a per-broker ordering of watchlists and a search item build on this base. The
 * key-only constructors leave Version at zero, and derived constructors that take a version set it
 * afterwards through SetVersion. CIdCloudWatchlistOrder has value equality over its item keys,
 * version and key, and Clone makes an independent copy with a new version. The order result wraps
 * either an order or an error.
 */
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Common.Domain.CId.Watchlist
{
    [PublicAPI]
    public class CIdCloudObject : CIdCloudObjectVersion
    {
        /// <summary>
        /// Leaves Version at 0; derived classes set it later with SetVersion.
        /// </summary>
        protected CIdCloudObject([NotNull] string key)
        {
            Key = key;
        }

        public CIdCloudObject([NotNull] string key, long version)
            : base(version)
        {
            Key = key;
        }

        [NotNull]
        public string Key { get; }
    }

    [PublicAPI]
    public class CIdCloudObjectVersion
    {
        public CIdCloudObjectVersion(long version)
        {
            Version = version;
        }

        protected CIdCloudObjectVersion()
        {
        }

        public long Version { get; private set; }

        /// <summary>
        /// Protected so derived constructors can assign the version after the key-only base
        /// constructor has run.
        /// </summary>
        protected void SetVersion(long version)
        {
            Version = version;
        }
    }

    [PublicAPI]
    public class CIdCloudSearchItem
    {
        public CIdCloudSearchItem([NotNull] string key, [NotNull] string value)
        {
            Key = key;
            Value = value;
        }

        [NotNull]
        public string Key { get; }

        [NotNull]
        public string Value { get; }
    }

    [PublicAPI]
    public class CIdCloudWatchlist : CIdCloudObject
    {
        public CIdCloudWatchlist(
            [NotNull] string key,
            long id,
            [NotNull] string name,
            [NotNull] string brokerName,
            [NotNull] CIdCloudWatchlistItem[] symbols)
            : base(key)
        {
            Id = id;
            Name = name;
            BrokerName = brokerName;
            Symbols = symbols;
        }

        /// <summary>
        /// Builds the watchlist through the key-only constructor, which leaves Version at 0, then
        /// assigns the given version.
        /// </summary>
        public CIdCloudWatchlist(
            [NotNull] string key,
            long version,
            long id,
            [NotNull] string name,
            [NotNull] string brokerName,
            [NotNull] CIdCloudWatchlistItem[] symbols)
            : this(key, id, name, brokerName, symbols)
        {
            SetVersion(version);
        }

        public long Id { get; }

        [NotNull]
        public string Name { get; }

        [NotNull]
        public string BrokerName { get; }

        [NotNull]
        public CIdCloudWatchlistItem[] Symbols { get; }
    }

    [PublicAPI]
    public class CIdCloudWatchlistItem
    {
        public CIdCloudWatchlistItem(long id, [NotNull] string symbolName)
        {
            Id = id;
            SymbolName = symbolName;
        }

        public long Id { get; }

        [NotNull]
        public string SymbolName { get; }
    }

    [PublicAPI]
    public class CIdCloudWatchlistOrder : CIdCloudObject, IEquatable<CIdCloudWatchlistOrder>
    {
        /// <summary>
        /// Order matters here, because Equals compares these keys with SequenceEqual.
        /// </summary>
        [NotNull]
        public IList<string> ItemKeys { get; } = new List<string>();

        public CIdCloudWatchlistOrder([NotNull] string key, [NotNull] string brokerName)
            : base(key)
        {
            BrokerName = brokerName;
        }

        public CIdCloudWatchlistOrder(
            [NotNull] string key,
            long version,
            [NotNull] string brokerName)
            : this(key, brokerName)
        {
            SetVersion(version);
        }

        public CIdCloudWatchlistOrder(
            [NotNull] string key,
            long version,
            [NotNull] string brokerName,
            [CanBeNull] string[] itemKeys)
            : this(key, version, brokerName)
        {
            // A null array leaves the list empty instead of failing.
            if (itemKeys != null)
            {
                ItemKeys.AddRange(itemKeys);
            }

            SetVersion(version);
        }

        [NotNull]
        public string BrokerName { get; }

        public bool Equals(CIdCloudWatchlistOrder other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // BrokerName is not compared, so two orders with the same item keys, version and key
            // are equal even under different broker names.
            return ItemKeys.SequenceEqual(other.ItemKeys) &&
                   Equals(Version, other.Version) &&
                   Equals(Key, other.Key);
        }

        public CIdCloudWatchlistOrder Clone(long newVersion)
        {
            // Copies the keys into a new array, so the clone gets its own list rather than sharing
            // this one.
            return new CIdCloudWatchlistOrder(Key, newVersion, BrokerName, ItemKeys.ToArray());
        }

        public override bool Equals(object obj)
        {
            return obj is CIdCloudWatchlistOrder other && Equals(other);
        }

        public override int GetHashCode()
        {
            // For each item, adds the item key's hash plus the key's hash, wrapping on overflow,
            // then takes the remainder by Int32.MaxValue. An empty list gives 0, and items a and b
            // give hash(a) + hash(Key) + hash(b) + hash(Key). Version is left out, which keeps the
            // hashes of equal objects equal.
            return unchecked(ItemKeys.Aggregate(0, (sum, s) => sum + s.GetHashCode() + Key.GetHashCode())) % Int32.MaxValue;
        }
    }

    [PublicAPI]
    public class CIdCloudWatchlistOrderResult : Connection.Promises.ServerResult
    {
        public CIdCloudWatchlistOrderResult([NotNull] Connection.Error error)
            : base(error)
        {
        }

        /// <summary>
        /// Uses the succeeding base constructor, so this result reports success with no error set.
        /// </summary>
        public CIdCloudWatchlistOrderResult([NotNull] CIdCloudWatchlistOrder watchlistOrder)
        {
            WatchlistOrder = watchlistOrder;
        }

        [NotNull]
        public CIdCloudWatchlistOrder WatchlistOrder { get; }
    }
}
