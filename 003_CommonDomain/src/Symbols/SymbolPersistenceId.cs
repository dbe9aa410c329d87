using System;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Identifies a symbol in stored data by its name and unified id, which stay the same across
    /// servers where the numeric id does not.
    /// </summary>
    public sealed class SymbolPersistenceId : IEquatable<SymbolPersistenceId>
    {
        public SymbolPersistenceId(string name, int? unifiedId)
        {
            Name = name;
            UnifiedId = unifiedId;
        }

        public string Name { get; }

        public int? UnifiedId { get; }

        public bool Equals(SymbolPersistenceId other) =>
            other != null && Name == other.Name && UnifiedId == other.UnifiedId;

        public override bool Equals(object obj) => Equals(obj as SymbolPersistenceId);

        public override int GetHashCode() => HashCode.Combine(Name, UnifiedId);

        public override string ToString() => UnifiedId.HasValue ? $"{Name} ({UnifiedId})" : Name;
    }
}
