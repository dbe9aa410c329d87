/*
 * Describes the error reply to a demo-account creation request as a protobuf-net contract that
 * carries only a payload type and an error code. Each optional field keeps a nullable backing
 * value, so the serializer can tell an unset field from one set to its default. Log reports the
 * error code together with that presence flag.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateDemoAccountErrorRes : IExtensible, IHasPayloadType, ILoggableProtoObject, ICreateAccountErrorResponse
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        private string __pbn__ErrorCode;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_ERROR_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_ERROR_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"errorCode")]
        [DefaultValue("")]
        public string ErrorCode
        {
            // An unset code reads as an empty string, but ShouldSerializeErrorCode stays false
            // until something, even "", is assigned.
            get => __pbn__ErrorCode ?? "";
            set => __pbn__ErrorCode = value;
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        /// <summary>
        /// The checked cast throws OverflowException instead of wrapping if the enum value is
        /// negative.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ErrorCode, ShouldSerializeErrorCode(), nameof(ErrorCode));
        }
    }
}
