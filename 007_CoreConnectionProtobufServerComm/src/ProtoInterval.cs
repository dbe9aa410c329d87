/*
 * Carries a time span as a protobuf-net message. It holds required start and end second counts and
 * two optional flags marking whether the span begins or ends a global session. The flags live in
 * nullable backing fields, so an unset flag and an explicit false stay distinct. protobuf-net
 * calls the ShouldSerialize methods to decide whether to write each flag, and the Reset methods
 * return a flag to unset. Log passes each value to the log builder, together with whether it was
 * set.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoInterval : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that this contract does not declare, so they survive a read and
        /// re-write; GetExtensionObject creates it only when asked to.
        /// </summary>
        private IExtension _extensionData;
        private bool? _isGlobalSessionStart;
        private bool? _isGlobalSessionEnd;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(3, Name = "startSecond", IsRequired = true)]
        public uint StartSecond { get; set; }

        [ProtoMember(4, Name = "endSecond", IsRequired = true)]
        public uint EndSecond { get; set; }

        [ProtoMember(5, Name = "isGlobalSessionStart", IsRequired = false)]
        public bool IsGlobalSessionStart
        {
            // An unset flag reads as false, so only ShouldSerializeIsGlobalSessionStart tells it
            // apart from an explicit false.
            get => _isGlobalSessionStart.GetValueOrDefault();
            set => _isGlobalSessionStart = value;
        }

        public bool ShouldSerializeIsGlobalSessionStart() => _isGlobalSessionStart.HasValue;

        public void ResetIsGlobalSessionStart() => _isGlobalSessionStart = null;

        [ProtoMember(6, Name = "isGlobalSessionEnd", IsRequired = false)]
        public bool IsGlobalSessionEnd
        {
            get => _isGlobalSessionEnd.GetValueOrDefault();
            set => _isGlobalSessionEnd = value;
        }

        public bool ShouldSerializeIsGlobalSessionEnd() => _isGlobalSessionEnd.HasValue;

        public void ResetIsGlobalSessionEnd() => _isGlobalSessionEnd = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(StartSecond, "StartSecond")
                .Property(EndSecond, "EndSecond")
                .Property(IsGlobalSessionStart, ShouldSerializeIsGlobalSessionStart(), "IsGlobalSessionStart")
                .Property(IsGlobalSessionEnd, ShouldSerializeIsGlobalSessionEnd(), "IsGlobalSessionEnd");
        }
    }
}
