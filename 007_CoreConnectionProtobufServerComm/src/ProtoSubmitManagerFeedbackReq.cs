/*
 * Defines a protobuf-net request message with two required text fields, an environment and a
 * feedback body, and can log both. The payload type is optional and falls back to this request's
 * own code when unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSubmitManagerFeedbackReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SUBMIT_MANAGER_FEEDBACK_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBMIT_MANAGER_FEEDBACK_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// These are plain string auto-properties with no empty-string fallback. Unlike the
        /// optional fields elsewhere, they stay null until assigned.
        /// </summary>
        [ProtoMember(2, Name = @"environment", IsRequired = true)]
        public string Environment { get; set; }

        [ProtoMember(3, Name = @"feedback", IsRequired = true)]
        public string Feedback { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Both strings go to the log as they are. A null value is passed through to the
            // builder unchanged.
            protoLogger
                .Property(Environment, nameof(Environment))
                .Property(Feedback, nameof(Feedback));
        }
    }
}
