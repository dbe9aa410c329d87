using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// The map modules of all parts together: a payload type picks the contract type that the first
    /// module knowing it names. The modules' codes do not overlap, so their order does not matter.
    /// </summary>
    public class ProtobufTypesMap
    {
        private readonly IProtobufTypesMapModule[] _modules;

        public ProtobufTypesMap(IEnumerable<IProtobufTypesMapModule> modules)
        {
            _modules = modules.ToArray();
        }

        /// <summary>Returns null when no module knows the payload type.</summary>
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            foreach (var module in _modules)
            {
                var type = module.TryGetProtoTypeFor(payloadType);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }
    }
}
