/*
 * Protobuf-net message identifying a trader by login and plant id, with an optional environment
 * string. Environment reads as an empty string when unset, while the nullable backing field and
 * ShouldSerializeEnvironment tell protobuf-net whether to write it. ResetEnvironment returns it to
 * unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTrader : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }
        [ProtoMember(3, Name = @"environment")]
        [DefaultValue("")]
        public string Environment
        {
            // For example, after ResetEnvironment this returns "" and ShouldSerializeEnvironment
            // is false. Assigning "" makes it true, so an explicitly empty string is still
            // written.
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }

        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
                .Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin));
        }

        private string __pbn__Environment;
    }
}
