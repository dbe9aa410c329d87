using System;
using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// The reply of a server that refuses a request: its frame carries the request's client message
    /// id, the error code (a name of the server's error enum, e.g. CH_CTID_AUTH_FAILURE) and a text.
    /// </summary>
    [ProtoContract]
    public class ProtoErrorRes : IHasPayloadType
    {
        /// <summary>The payload type of this reply; no part's messages use it.</summary>
        public const uint ErrorResPayloadType = 1;

        [ProtoMember(1, Name = @"errorCode", IsRequired = true)]
        public string ErrorCode { get; set; }

        [ProtoMember(2, Name = @"description")]
        public string Description { get; set; }

        uint IHasPayloadType.PayloadType => ErrorResPayloadType;
    }

    /// <summary>Maps the messages every server shares (the error reply).</summary>
    public class CommonMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType) => payloadType == ProtoErrorRes.ErrorResPayloadType ? typeof(ProtoErrorRes) : null;
    }
}
