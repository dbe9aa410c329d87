/*
 * Response message echoing a colour string, with the same null-versus-empty presence rule as the
 * update request. Its payload type falls back to the response constant when unassigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCtidPerPlantUpdateRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        /// <summary>
        /// Null means absent; reads back as "" through Color.
        /// </summary>
        private string _color;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_PER_PLANT_UPDATE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CID_MANAGER_CTID_PER_PLANT_UPDATE_RES;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name = "color"), DefaultValue("")]
        public string Color
        {
            get => _color ?? "";
            set => _color = value;
        }
        /// <summary>
        /// Null check, not emptiness: an explicitly assigned "" is still written.
        /// </summary>
        public bool ShouldSerializeColor() => _color != null;
        public void ResetColor() => _color = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Logs only the colour together with its presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(Color, ShouldSerializeColor());
    }
}
