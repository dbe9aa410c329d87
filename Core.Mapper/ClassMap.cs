using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    /// <summary>A class map without its type argument, as a <see cref="MapModule"/> hands it out.</summary>
    public interface IClassMap
    {
        Type MappedType { get; }
        IReadOnlyList<Core.Mapper.MemberMap> Members { get; }
    }

    /// <summary>
    /// Declares under which names the members of <typeparamref name="T"/> are persisted. Derived maps
    /// call the Map methods from their constructor; names must be unique within one map.
    /// </summary>
    public abstract class ClassMap<T> : IClassMap
    {
        private readonly List<Core.Mapper.MemberMap> _members = new List<Core.Mapper.MemberMap>();

        public Type MappedType => typeof(T);

        public IReadOnlyList<Core.Mapper.MemberMap> Members => _members;

        /// <summary>Maps a plain value stored as is.</summary>
        protected void Map<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) =>
            Add(name, Core.Mapper.MemberMapKind.Value, get, set);

        /// <summary>Maps an enum stored as its integer value.</summary>
        protected void MapIntEnum<TEnum>(string name, Func<T, TEnum> get, Action<T, TEnum> set) where TEnum : struct, Enum =>
            Add<int>(name, Core.Mapper.MemberMapKind.IntEnum, m => Convert.ToInt32(get(m)), (m, v) => set(m, (TEnum)Enum.ToObject(typeof(TEnum), v)));

        /// <summary>Maps a nested object stored through its own class map.</summary>
        protected void MapAsReference<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) where TValue : class =>
            Add(name, Core.Mapper.MemberMapKind.Reference, get, set);

        /// <summary>Maps a collection whose items are stored through their own class map.</summary>
        protected void MapAsCollection<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) where TValue : class =>
            Add(name, Core.Mapper.MemberMapKind.Collection, get, set);

        private void Add<TValue>(string name, Core.Mapper.MemberMapKind kind, Func<T, TValue> get, Action<T, TValue> set)
        {
            if (_members.Exists(m => m.Name == name))
            {
                throw new InvalidOperationException($"{typeof(T).Name}: '{name}' is mapped twice");
            }

            _members.Add(new Core.Mapper.MemberMap(name, kind, typeof(TValue), o => get((T)o), (o, v) => set((T)o, (TValue)v)));
        }
    }
}
