/*
 * Carries one archived symbol as a protobuf-net message: three required fields that are always
 * written, plus an optional Description whose presence is tracked apart from its value, and a Log
 * method that passes each field to a shared log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoArchivedSymbol : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Null means Description was never received or was reset. The getter turns that into an
        /// empty string, so callers never read null, yet ShouldSerializeDescription can still tell
        /// an absent value from an empty one.
        /// </summary>
        private string __pbn__Description;

        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }
        
        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }
        
        [ProtoMember(3, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
          get => __pbn__Description ?? "";
          set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
          Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(Name, nameof(Name))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
}
