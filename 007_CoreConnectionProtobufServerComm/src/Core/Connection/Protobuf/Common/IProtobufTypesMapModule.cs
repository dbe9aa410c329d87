using System;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Says which contract type goes with a payload type; null when the module does not know it.
    /// </summary>
    public interface IProtobufTypesMapModule
    {
        Type TryGetProtoTypeFor(uint payloadType);
    }
}
