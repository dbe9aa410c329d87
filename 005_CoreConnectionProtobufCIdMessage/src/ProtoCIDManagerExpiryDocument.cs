/*
 * Pairs a required user id with a list of ProtoCIDCtidKycDocument entries as a protobuf-net
 * contract and writes both to an IProtoLogBuilder.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerExpiryDocument : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty<ProtoCIDCtidKycDocument>(Document, nameof(Document), ListPropertyOptions.None)
                .Property(UserId, nameof(UserId));
        }

        /// <summary>
        /// Created with the object and never replaced, so Document is never null; protobuf-net
        /// fills repeated field 2 by adding to this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<ProtoCIDCtidKycDocument> _document = new List<ProtoCIDCtidKycDocument>();
        [ProtoMember(2, Name = @"document")]
        public List<ProtoCIDCtidKycDocument> Document => _document;
    }
}
