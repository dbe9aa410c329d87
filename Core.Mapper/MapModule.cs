using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// A set of class maps, registered by type. A map is built from its factory the first time it
    /// is asked for, and kept.
    /// </summary>
    public abstract class MapModule
    {
        private readonly Dictionary<Type, Func<IClassMap>> _factories = new Dictionary<Type, Func<IClassMap>>();
        private readonly Dictionary<Type, IClassMap> _maps = new Dictionary<Type, IClassMap>();

        public IEnumerable<Type> MappedTypes => _factories.Keys;

        protected void Register<T>(Func<ClassMap<T>> createMap) => _factories.Add(typeof(T), createMap);

        /// <summary>The map of <paramref name="type"/>, or null when this module has none.</summary>
        public IClassMap GetMap(Type type)
        {
            if (_maps.TryGetValue(type, out var map))
            {
                return map;
            }

            if (!_factories.TryGetValue(type, out var factory))
            {
                return null;
            }

            return _maps[type] = factory();
        }
    }
}
