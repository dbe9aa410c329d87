/*
 * Request message updating the colour stored for a user, carrying a required user id and an
 * optional colour string. Its payload type falls back to the request constant when unassigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCtidPerPlantUpdateReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        /// <summary>
        /// Null means absent; the Color property then reads as an empty string.
        /// </summary>
        private string _color;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_PER_PLANT_UPDATE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CID_MANAGER_CTID_PER_PLANT_UPDATE_REQ;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        /// <summary>
        /// The empty-string default applies only when reading an unset field; assigning "" still
        /// counts as set.
        /// </summary>
        [ProtoMember(3, Name = "color"), DefaultValue("")]
        public string Color
        {
            get => _color ?? "";
            set => _color = value;
        }
        /// <summary>
        /// Checks for null, not for empty, so Color = "" is written, while ResetColor makes the
        /// field absent.
        /// </summary>
        public bool ShouldSerializeColor() => _color != null;
        public void ResetColor() => _color = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(UserId)
            .Property(Color, ShouldSerializeColor());
    }
}
