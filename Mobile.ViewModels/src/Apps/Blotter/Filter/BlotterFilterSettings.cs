/*
 * Keeps in memory which blotter event types, and which symbol aliases of each signal feed, the
 * user has hidden. Both setters change their sets in bulk and raise Changed once per call. They
 * raise it only when at least one entry was really added or removed, so listeners redraw once per
 * user action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Events;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>
    /// What the user left out of the blotter: event types, and the symbol aliases of the signal feeds
    /// (Autochartist, Trading Central targets).
    /// </summary>
    public interface IBlotterFilterSettings
    {
        IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }

        bool IsExcluded(BlotterItemType type);

        void SetExcluded(IEnumerable<BlotterItemType> types, bool isExcluded);

        bool IsAliasExcluded(BlotterItemType feedType, string alias);

        void SetAliasesExcluded(BlotterItemType feedType, IEnumerable<string> aliases, bool isExcluded);

        event Action Changed;
    }

    [Export(typeof(IBlotterFilterSettings))]
    public sealed class BlotterFilterSettings : IBlotterFilterSettings
    {
        private readonly HashSet<BlotterItemType> _excludedTypes = new HashSet<BlotterItemType>();
        private readonly Dictionary<BlotterItemType, HashSet<string>> _excludedAliases = new Dictionary<BlotterItemType, HashSet<string>>();

        public event Action Changed;

        /// <summary>
        /// Returns a copy, so callers can enumerate it while the set changes.
        /// </summary>
        public IReadOnlyCollection<BlotterItemType> ExcludedTypes => _excludedTypes.ToList();

        public bool IsExcluded(BlotterItemType type) => _excludedTypes.Contains(type);

        public void SetExcluded(IEnumerable<BlotterItemType> types, bool isExcluded)
        {
            var changed = false;
            foreach (var type in types)
                changed |= isExcluded ? _excludedTypes.Add(type) : _excludedTypes.Remove(type);
            if (changed)
                Changed?.Invoke();
        }

        public bool IsAliasExcluded(BlotterItemType feedType, string alias)
            => _excludedAliases.TryGetValue(feedType, out var aliases) && aliases.Contains(alias);

        public void SetAliasesExcluded(BlotterItemType feedType, IEnumerable<string> aliases, bool isExcluded)
        {
            // The set is created on first use, even by a call that only includes aliases.
            if (!_excludedAliases.TryGetValue(feedType, out var excluded))
                _excludedAliases[feedType] = excluded = new HashSet<string>();
            var changed = false;
            foreach (var alias in aliases)
                changed |= isExcluded ? excluded.Add(alias) : excluded.Remove(alias);
            if (changed)
                Changed?.Invoke();
        }
    }
}
