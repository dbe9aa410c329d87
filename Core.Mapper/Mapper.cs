using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.Mapper.Configuration;
using Newtonsoft.Json.Linq;

namespace Core.Mapper
{
    /// <summary>
    /// Writes an object in its stored form and reads it back through the class maps of the modules: a JSON object
    /// with one field per mapped member under the member's stored name. A reference and each item of a collection
    /// are objects of their own class's map (a collection of several classes adds its discriminator field), a
    /// dictionary an object keyed by the keys (an enum key by its integer value), plain values as they are.
    /// </summary>
    public sealed class Mapper
    {
        private readonly MapModule[] _modules;
        private readonly Func<Type, object> _create;

        /// <param name="create">Makes an empty object of a mapped class, whose members the stored fields then set.</param>
        public Mapper(IEnumerable<MapModule> modules, Func<Type, object> create)
        {
            _modules = modules.ToArray();
            _create = create;
        }

        /// <summary>The class's map, or null when no module maps it.</summary>
        public IClassMap GetMap(Type type) => _modules.Select(module => module.GetMap(type)).FirstOrDefault(map => map != null);

        public JObject Write(object value)
        {
            var map = GetMap(value.GetType()) ?? throw new InvalidOperationException($"{value.GetType().Name} has no class map");
            var stored = new JObject();
            foreach (var member in map.Members)
            {
                var memberValue = member.Get(value);
                if (memberValue != null)
                {
                    stored[member.Name] = WriteMember(member, memberValue);
                }
            }

            return stored;
        }

        /// <summary>An object of the type with the members that the stored form holds; the others keep the values the type gives them.</summary>
        public object Read(JObject stored, Type type)
        {
            var map = GetMap(type) ?? throw new InvalidOperationException($"{type.Name} has no class map");
            var value = _create(type);
            foreach (var member in map.Members)
            {
                if (stored.TryGetValue(member.Name, out var token) && token.Type != JTokenType.Null)
                {
                    member.Set(value, ReadMember(member, token));
                }
            }

            return value;
        }

        private JToken WriteMember(MemberMap member, object value)
        {
            switch (member.Kind)
            {
                case MemberMapKind.Reference:
                    return Write(value);
                case MemberMapKind.Collection:
                    return new JArray(((IEnumerable)value).Cast<object>().Select(item =>
                    {
                        var stored = Write(item);
                        if (member.DiscriminatorField != null)
                        {
                            stored[member.DiscriminatorField] = member.DiscriminatorValues[item.GetType()];
                        }

                        return stored;
                    }));
                case MemberMapKind.Dictionary:
                    var dictionary = new JObject();
                    foreach (DictionaryEntry entry in (IDictionary)value)
                    {
                        dictionary[KeyText(entry.Key)] = GetMap(entry.Value.GetType()) != null ? Write(entry.Value) : JToken.FromObject(entry.Value);
                    }

                    return dictionary;
                default:
                    return JToken.FromObject(value);
            }
        }

        private object ReadMember(MemberMap member, JToken token)
        {
            switch (member.Kind)
            {
                case MemberMapKind.Reference:
                    return Read((JObject)token, member.ValueType);
                case MemberMapKind.Collection:
                    var itemType = member.ValueType.IsArray ? member.ValueType.GetElementType() : member.ValueType.GetGenericArguments()[0];
                    // An item whose discriminator names no class of this build is left out.
                    var items = token.OfType<JObject>()
                        .Select(item => (Item: item, Type: member.DiscriminatorField == null ? itemType
                            : member.DiscriminatorValues.FirstOrDefault(pair => pair.Value == (string)item[member.DiscriminatorField]).Key))
                        .Where(item => item.Type != null)
                        .Select(item => Read(item.Item, item.Type)).ToList();
                    var collection = member.ValueType.IsArray ? Array.CreateInstance(itemType, items.Count)
                        : (IList)Activator.CreateInstance(member.ValueType.IsInterface ? typeof(List<>).MakeGenericType(itemType) : member.ValueType);
                    for (var i = 0; i < items.Count; i++)
                    {
                        if (collection is Array array) array.SetValue(items[i], i); else collection.Add(items[i]);
                    }

                    return collection;
                case MemberMapKind.Dictionary:
                    var types = member.ValueType.GetGenericArguments();
                    var dictionary = (IDictionary)Activator.CreateInstance(member.ValueType);
                    foreach (var property in ((JObject)token).Properties())
                    {
                        dictionary[KeyValue(property.Name, types[0])] = GetMap(types[1]) != null ? Read((JObject)property.Value, types[1]) : property.Value.ToObject(types[1]);
                    }

                    return dictionary;
                default:
                    return token.ToObject(member.ValueType);
            }
        }

        private static string KeyText(object key) =>
            key is Enum ? Convert.ToInt64(key, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) : Convert.ToString(key, CultureInfo.InvariantCulture);

        private static object KeyValue(string text, Type type) =>
            type.IsEnum ? Enum.ToObject(type, long.Parse(text, CultureInfo.InvariantCulture)) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
