using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Core.Mapper.Converters;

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

        /// <summary>Maps a plain value stored under <paramref name="name"/>, or under the member's own name.</summary>
        protected MemberMapBuilder Map<TValue>(Expression<Func<T, TValue>> get, Action<T, TValue> set, string name = null) =>
            new MemberMapBuilder(Add(name ?? MemberName(get), Core.Mapper.MemberMapKind.Value, get.Compile(), set));

        /// <summary>Maps a collection stored under the member's own name.</summary>
        protected CollectionMapBuilder MapAsCollection<TValue>(Expression<Func<T, TValue>> get, Action<T, TValue> set) where TValue : class =>
            MapAsCollection(MemberName(get), get.Compile(), set);

        private static string MemberName<TValue>(Expression<Func<T, TValue>> get) =>
            get.Body is MemberExpression member ? member.Member.Name : throw new ArgumentException($"{get} does not name a member");

        /// <summary>Maps an enum stored as its integer value.</summary>
        protected void MapIntEnum<TEnum>(string name, Func<T, TEnum> get, Action<T, TEnum> set) where TEnum : struct, Enum =>
            Add<int>(name, Core.Mapper.MemberMapKind.IntEnum, m => Convert.ToInt32(get(m)), (m, v) => set(m, (TEnum)Enum.ToObject(typeof(TEnum), v)));

        /// <summary>Maps a nested object stored through its own class map.</summary>
        protected void MapAsReference<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) where TValue : class =>
            Add(name, Core.Mapper.MemberMapKind.Reference, get, set);

        /// <summary>Maps a collection whose items are stored through their own class map.</summary>
        protected CollectionMapBuilder MapAsCollection<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) where TValue : class =>
            new CollectionMapBuilder(Add(name, Core.Mapper.MemberMapKind.Collection, get, set));

        /// <summary>Maps a dictionary whose keys are stored as is and values through their own class map.</summary>
        protected void MapAsDictionary<TValue>(string name, Func<T, TValue> get, Action<T, TValue> set) where TValue : class =>
            Add(name, Core.Mapper.MemberMapKind.Dictionary, get, set);

        private Core.Mapper.MemberMap Add<TValue>(string name, Core.Mapper.MemberMapKind kind, Func<T, TValue> get, Action<T, TValue> set)
        {
            if (_members.Exists(m => m.Name == name))
            {
                throw new InvalidOperationException($"{typeof(T).Name}: '{name}' is mapped twice");
            }

            var member = new Core.Mapper.MemberMap(name, kind, typeof(TValue), o => get((T)o), (o, v) => set((T)o, (TValue)v));
            _members.Add(member);
            return member;
        }
    }

    /// <summary>Configures a mapped value, for example the converter to the form it is stored in.</summary>
    public sealed class MemberMapBuilder
    {
        private readonly Core.Mapper.MemberMap _member;

        public MemberMapBuilder(Core.Mapper.MemberMap member) => _member = member;

        public MemberMapBuilder UseTypeConverter<TConverter>() where TConverter : ITypeConverter, new()
        {
            var converter = new TConverter();
            var (get, set) = (_member.Get, _member.Set);
            _member.Get = o => converter.ToTarget(get(o));
            _member.Set = (o, v) => set(o, converter.ToSource(v));
            _member.ValueType = converter.TargetType;
            return this;
        }
    }

    /// <summary>
    /// Configures a mapped collection whose items are of several classes: the stored field named by
    /// <see cref="DiscriminateOnField"/> holds the value that picks each item's class on load.
    /// </summary>
    public sealed class CollectionMapBuilder
    {
        private readonly Core.Mapper.MemberMap _member;

        public CollectionMapBuilder(Core.Mapper.MemberMap member) => _member = member;

        public CollectionMapBuilder DiscriminateOnField(string fieldName)
        {
            _member.DiscriminatorField = fieldName;
            return this;
        }

        public CollectionMapBuilder DiscriminatorValueFor<TItem>(string value)
        {
            if (_member.DiscriminatorField == null)
            {
                throw new InvalidOperationException($"'{_member.Name}': DiscriminateOnField must come first");
            }

            _member.DiscriminatorValues.Add(typeof(TItem), value);
            return this;
        }
    }
}
