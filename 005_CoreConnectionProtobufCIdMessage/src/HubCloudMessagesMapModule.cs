/*
 * Resolves a numeric payload type to the protobuf contract class for that message, so a reader
 * holding only the number from the wire can pick the type to deserialize into. Request and
 * response codes run from 1000001 to 1000012: each request takes an odd number and its response
 * the next even one, from get (1000001/1000002) through search (1000011/1000012). The three events
 * use 1100001 to 1100003.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    public class HubCloudMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            switch (payloadType)
            {
                case 1000011:
                    return typeof(ProtoHubCloudSearchReq);
                case 1000012:
                    return typeof(ProtoHubCloudSearchRes);
                case 1000009:
                    return typeof(ProtoHubCloudGetAllReq);
                case 1000010:
                    return typeof(ProtoHubCloudGetAllRes);
                case 1000001:
                    return typeof(ProtoHubCloudGetReq);
                case 1000002:
                    return typeof(ProtoHubCloudGetRes);
                case 1000003:
                    return typeof(ProtoHubCloudCreateReq);
                case 1000004:
                    return typeof(ProtoHubCloudCreateRes);
                case 1000005:
                    return typeof(ProtoHubCloudUpdateReq);
                case 1000006:
                    return typeof(ProtoHubCloudUpdateRes);
                case 1000007:
                    return typeof(ProtoHubCloudRemoveReq);
                case 1000008:
                    return typeof(ProtoHubCloudRemoveRes);
                case 1100001:
                    return typeof(ProtoHubCloudCreateEvent);
                case 1100002:
                    return typeof(ProtoHubCloudUpdateEvent);
                case 1100003:
                    return typeof(ProtoHubCloudRemoveEvent);
                // Unknown numbers return null rather than throwing, so callers must check the
                // result. For example, 1000013 lands here.
                default:
                    return null;
            }
        }
    }
}
