/*
 * Response message carrying one required version string in tag 2, laid out for protobuf-net, with
 * the optional payload type in tag 1 defaulting to the update response constant.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerUpdateGuiSettingsRes: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Nullable so an unset payload type is left off the wire while the getter still returns
        /// the constant.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_UPDATE_GUI_SETTINGS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_UPDATE_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"currentVersion", IsRequired = true)]
        public string CurrentVersion { get; set; }

        #endregion ProtoMember definitions

        /// <summary>
        /// Gives the enum's numeric value to code holding the message as IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs only the version string.
            protoLogger.Property(CurrentVersion, nameof(CurrentVersion));
        }
    }
}
