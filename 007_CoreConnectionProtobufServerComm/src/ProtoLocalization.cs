/*
 * Pairs a locale with a title as a protobuf-net message with two required strings. It keeps
 * unmapped fields in extension data that is created on demand and logs both values through the
 * shared builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLocalization : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Plain auto-properties with no fallback, so both read null until they are assigned.
        /// </summary>
        [ProtoMember(1, Name = @"locale", IsRequired = true)]
        public string Locale { get; set; }

        [ProtoMember(2, Name = @"title", IsRequired = true)]
        public string Title { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Locale, nameof(Locale)).Property(Title, nameof(Title));
        }
    }
}
