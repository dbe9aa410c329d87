/*
 * Describes one country record for protobuf-net: three required fields that are always written, an
 * extension store for undeclared fields, and a Log method that hands each field to the shared log
 * builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDCountry : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// protobuf-net calls this to get, or create on demand, the store for fields this contract
        /// does not declare, so they survive a read and rewrite.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"countryId")]
        public long CountryId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"countryName")]
        public string CountryName { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"countryIsoCode")]
        public string CountryIsoCode { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CountryId, "CountryId")
                .Property(CountryIsoCode, "CountryIsoCode")
                .Property(CountryName, "CountryName");
        }
    }
}
