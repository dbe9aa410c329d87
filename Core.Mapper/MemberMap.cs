using System;
using System.Collections.Generic;

namespace Core.Mapper
{
    /// <summary>How a mapped member is stored.</summary>
    public enum MemberMapKind
    {
        Value,
        IntEnum,
        Reference,
        Collection,
        Dictionary
    }

    /// <summary>
    /// One persisted member of a class map: its stored name, how it is stored, and how to read it
    /// from and write it to an instance.
    /// </summary>
    public sealed class MemberMap
    {
        public MemberMap(string name, MemberMapKind kind, Type valueType, Func<object, object> get, Action<object, object> set)
        {
            Name = name;
            Kind = kind;
            ValueType = valueType;
            Get = get;
            Set = set;
        }

        public string Name { get; }
        public MemberMapKind Kind { get; }
        public Type ValueType { get; internal set; }
        public Func<object, object> Get { get; internal set; }
        public Action<object, object> Set { get; internal set; }

        /// <summary>For a collection of several classes: the stored field that names each item's class.</summary>
        public string DiscriminatorField { get; set; }

        /// <summary>The stored discriminator value of each item class.</summary>
        public IDictionary<Type, string> DiscriminatorValues { get; } = new Dictionary<Type, string>();
    }
}
