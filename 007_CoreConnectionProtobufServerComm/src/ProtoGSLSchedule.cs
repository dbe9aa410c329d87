/*
 * Describes a GSL schedule as a protobuf-net message with a required id and name, a repeated list
 * of ProtoGSLScheduleTier entries and two optional flags marked Obsolete. Tags, not declaration
 * order, fix the wire layout, so IsDeleted and IsDefault keep tags 4 and 5 even though they are
 * declared first. The two flags hold their presence in nullable bools. Log reports the flags with
 * their presence and logs the tier list with the LogListSize option.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGSLSchedule : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// [Obsolete] makes the compiler warn wherever IsDeleted is used, yet the member is still
        /// read, written and logged. When unset it reads false.
        /// </summary>
        [ProtoMember(4, Name = @"isDeleted")]
        [DefaultValue(false)]
        [Obsolete]
        public bool IsDeleted
        {
            get => __pbn__IsDeleted ?? default(bool);
            set => __pbn__IsDeleted = value;
        }

        public bool ShouldSerializeIsDeleted() => __pbn__IsDeleted != null;

        public void ResetIsDeleted() => __pbn__IsDeleted = null;

        [ProtoMember(5, Name = @"isDefault")]
        [DefaultValue(false)]
        [Obsolete]
        public bool IsDefault
        {
            get => __pbn__IsDefault ?? default(bool);
            set => __pbn__IsDefault = value;
        }

        public bool ShouldSerializeIsDefault() => __pbn__IsDefault != null;

        public void ResetIsDefault() => __pbn__IsDefault = null;

        [ProtoMember(1, Name = @"scheduleId", IsRequired = true)]
        public long ScheduleId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Getter-only and created empty, so Tiers is never null.
        /// </summary>
        [ProtoMember(3, Name = @"tiers")]

        public List<ProtoGSLScheduleTier> Tiers { get; } = new List<ProtoGSLScheduleTier>();

        private bool? __pbn__IsDeleted;

        private bool? __pbn__IsDefault;

        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ScheduleId, nameof(ScheduleId))
                .Property(Name, nameof(Name))
                .Property(IsDeleted, this.ShouldSerializeIsDeleted(), nameof(IsDeleted))
                .Property(IsDefault, this.ShouldSerializeIsDefault(), nameof(IsDefault))
                .ListProperty(Tiers, nameof(Tiers), ListPropertyOptions.LogListSize);
        }
    }
}
