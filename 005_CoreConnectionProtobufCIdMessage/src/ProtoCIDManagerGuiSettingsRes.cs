/*
 * Response message returning GUI settings as raw bytes together with a version string, laid out
 * for protobuf-net. Both body fields are required, and tag 1 holds the optional payload type that
 * defaults to the response constant.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerGuiSettingsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GUI_SETTINGS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"currentVersion", IsRequired = true)]
        public string CurrentVersion { get; set; }

        /// <summary>
        /// An opaque byte array; this class neither reads nor checks its contents, and it is null
        /// until assigned.
        /// </summary>
        [ProtoMember(3, Name = @"guiSettings", IsRequired = true)]
        public byte[] GuiSettings { get; set; }

        #endregion ProtoMember definitions
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passes the version string and the raw byte array to the builder as two properties.
            protoLogger.Property(CurrentVersion, nameof(CurrentVersion))
                .Property(GuiSettings, nameof(GuiSettings));
        }
    }
}
