/*
 * Satisfies the proto type lookup contract by returning null for every payload type number.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    public class CSBlotterAmqpMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            return null;
        }
    }
}
