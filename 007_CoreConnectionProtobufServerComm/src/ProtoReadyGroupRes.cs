/*
 * Response message describing a group: a required ProtoGroup and deposit currency string, an
 * optional Enabled flag, and two obsolete long fields, VolumeMax and VolumeStep. Each optional
 * field keeps a nullable backing value, so an unset field can be told apart from one set to its
 * default, and Log passes that set state to the log builder next to each value.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoReadyGroupRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_READY_GROUP_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_READY_GROUP_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, IsRequired = true, Name = "group", DataFormat = DataFormat.Default)]
        public ProtoGroup Group { get; set; }

        /// <summary>
        /// Starts as null since it has no initializer, like Group.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "depositCurrency", DataFormat = DataFormat.Default)]
        public string DepositCurrency { get; set; }

        [ProtoMember(4, IsRequired = false, Name = "enabled", DataFormat = DataFormat.Default)]
        public bool Enabled
        {
            // Example: on a fresh message Enabled reads false and ShouldSerializeEnabled is false;
            // after Enabled = false it still reads false, but ShouldSerializeEnabled turns true
            // and field 4 is written.
            get => __pbn__Enabled ?? false;
            set { __pbn__Enabled = value; }
        }

        public bool ShouldSerializeEnabled() => __pbn__Enabled != null;

        public void ResetEnabled() => __pbn__Enabled = null;
        private bool? __pbn__Enabled;

        /// <summary>
        /// Obsolete, so uses of VolumeMax and VolumeStep draw compiler warnings; both are still
        /// serialized when set and still logged. TwosComplement writes them as plain varints, so a
        /// negative value takes ten bytes.
        /// </summary>
        [ObsoleteAttribute]
        [ProtoMember(5, IsRequired = false, Name = "volumeMax", DataFormat = DataFormat.TwosComplement)]
        public long VolumeMax
        {
            get => __pbn__VolumeMax ?? default(long);
            set { __pbn__VolumeMax = value; }
        }

        public bool ShouldSerializeVolumeMax() => __pbn__VolumeMax != null;

        public void ResetVolumeMax() => __pbn__VolumeMax = null;
        private long? __pbn__VolumeMax;

        [ObsoleteAttribute]
        [ProtoMember(6, IsRequired = false, Name = "volumeStep", DataFormat = DataFormat.TwosComplement)]
        public long VolumeStep
        {
            get => __pbn__VolumeStep ?? default(long);
            set { __pbn__VolumeStep = value; }
        }

        public bool ShouldSerializeVolumeStep() => __pbn__VolumeStep != null;

        public void ResetVolumeStep() => __pbn__VolumeStep = null;
        private long? __pbn__VolumeStep;
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Entries are logged in name order, not field-number order; the optional ones pass
            // their ShouldSerialize result along with the value.
            protoLogger
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(Enabled, ShouldSerializeEnabled(), nameof(Enabled))
                .Property(Group, nameof(Group))
                .Property(VolumeMax, ShouldSerializeVolumeMax(), nameof(VolumeMax))
                .Property(VolumeStep, ShouldSerializeVolumeStep(), nameof(VolumeStep));
        }
    }
}
