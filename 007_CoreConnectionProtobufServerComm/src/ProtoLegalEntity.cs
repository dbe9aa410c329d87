/*
 * Identifies a legal entity as a protobuf-net message with a required id and reporting name and an
 * optional CompId. CompId reads as an empty string when unset. Its presence lives only in the
 * nullable backing field that ShouldSerializeCompId and ResetCompId use.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLegalEntity : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, Name = @"entityId", IsRequired = true)]
        public long EntityId { get; set; }

        [ProtoMember(2, Name = @"reportingName", IsRequired = true)]
        public string ReportingName { get; set; }

        [ProtoMember(3, Name = @"compId")]
        [DefaultValue("")]
        public string CompId
        {
            get => __pbn__CompId ?? "";
            set => __pbn__CompId = value;
        }
        
        public bool ShouldSerializeCompId() => __pbn__CompId != null;
        public void ResetCompId() => __pbn__CompId = null;

        private string __pbn__CompId;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // CompId is the only member logged with a presence flag, because the other two are
            // required.
            protoLogger.Property(CompId, this.ShouldSerializeCompId(), nameof(CompId))
                .Property(EntityId, nameof(EntityId))
                .Property(ReportingName, nameof(ReportingName));
        }
    }
}
