/*
 * Defines a protobuf-net message holding a broker name, a settings type and optional client IP and
 * zipped fields. Each optional member keeps a nullable backing field in which null means unset.
 * Its getter returns the declared default, its ShouldSerialize method reports whether a value was
 * set, and its Reset method clears it. Log passes these flags on to the log builder.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetGuiSettingsReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that match no member here; it is created only when
        /// GetExtensionObject asks for it.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private string __pbn__ClientIp;
        private bool? __pbn__IsZipped;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// A new instance reads CID_GET_GUI_SETTINGS_REQ here while ShouldSerializePayloadType is
        /// false, so field 1 is left out. Assigning even that same value makes the flag true, and
        /// field 1 is then written.
        /// </summary>
        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_GET_GUI_SETTINGS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name="brokerName")]
        public string BrokerName { get; set; }

        /// <summary>
        /// IsRequired makes protobuf-net write this enum even when it holds its zero value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name="settingsType")]
        public ProtoCIDGuiSettingsType SettingsType { get; set; }

        [ProtoMember(4, Name="clientIp"), DefaultValue("")]
        [Obsolete]
        public string ClientIp
        {
            get => __pbn__ClientIp ?? "";
            set => __pbn__ClientIp = value;
        }
        public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
        public void ResetClientIp() => __pbn__ClientIp = null;

        [ProtoMember(5, Name="isZipped"), DefaultValue(false)]
        public bool IsZipped
        {
            get => __pbn__IsZipped.GetValueOrDefault();
            set => __pbn__IsZipped = value;
        }
        public bool ShouldSerializeIsZipped() => __pbn__IsZipped != null;
        public void ResetIsZipped() => __pbn__IsZipped = null;

        /// <summary>
        /// Callers that only hold IHasPayloadType read the payload type here as its numeric enum
        /// value.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Optional members go to the log with their ShouldSerialize flag, so the builder can
            // tell a set value from the default the getter returns.
            protoLogger.Property(BrokerName, nameof(BrokerName))
                .Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
                .Property(SettingsType, nameof(SettingsType))
                .Property(IsZipped, ShouldSerializeIsZipped(), nameof(IsZipped));
        }
    }
}
