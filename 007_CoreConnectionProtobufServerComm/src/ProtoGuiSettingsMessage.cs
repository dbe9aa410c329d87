/*
 * Defines the request and response contracts for a GUI settings exchange; each stamps tag 1 with
 * its own payload-type constant and exposes it as uint through IHasPayloadType. Every content
 * field in both messages is marked Obsolete, so other code that uses them gets compiler warnings,
 * yet the fields keep their tags and are still encoded, decoded and logged.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoGuiSettingsReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GUI_SETTINGS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GUI_SETTINGS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Tags 2 and 3 are required, so protobuf-net writes them even at their defaults; a
        /// WhiteLabelId of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"plantId")]
        [global::System.ObsoleteAttribute]
        public string PlantId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"whiteLabelId")]
        [global::System.ObsoleteAttribute]
        public uint WhiteLabelId { get; set; }

        /// <summary>
        /// Optional, with a nullable backing field: an unset Type reads as 0 and is left out of the
        /// encoding, while an explicit 0 is written.
        /// </summary>
        private uint? __pbn__Type;
        [global::ProtoBuf.ProtoMember(4, Name = @"type")]
        [global::System.ObsoleteAttribute]
        public uint Type
        {
            get => __pbn__Type ?? default;
            set => __pbn__Type = value;
        }
        public bool ShouldSerializeType() => __pbn__Type != null;
        public void ResetType() => __pbn__Type = null;

        /// <summary>
        /// Checked conversion: a payload-type value outside uint range throws OverflowException
        /// rather than wrapping.
        /// </summary>
        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
        /// <summary>
        /// Only Type is passed with a presence flag, because PlantId and WhiteLabelId are required
        /// and have no presence state.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Type, ShouldSerializeType(), nameof(Type))
                .Property(PlantId, nameof(PlantId))
                .Property(WhiteLabelId, nameof(WhiteLabelId));
        }
    }

    [global::ProtoBuf.ProtoContract()]
    public class ProtoGuiSettingsRes : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GUI_SETTINGS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GUI_SETTINGS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required tags 2 and 3: CurrentVersion is written even when it is 0, and Settings is a
        /// raw byte array that this contract passes through without interpreting.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currentVersion")]
        [global::System.ObsoleteAttribute]
        public ulong CurrentVersion { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"settings")]
        [global::System.ObsoleteAttribute]
        public byte[] Settings { get; set; }

        /// <summary>
        /// Both properties are passed without presence flags, since both fields are required.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(CurrentVersion, nameof(CurrentVersion))
                .Property(Settings, nameof(Settings));
        }

        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
