/*
 * Carries commission settings for one symbol category as a protobuf-net message of five required
 * fields: a category id, three integer rates and an enum type. Log feeds them to IProtoLogBuilder
 * in alphabetical order of name. There are no optional members and so no presence tracking, which
 * means every field is written on each serialization, zeros included.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIbCommissionSymbolCategory : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"symbolCategoryId", IsRequired = true)]
        public long SymbolCategoryId { get; set; }
        /// <summary>
        /// Plain int: a rate of 0 is still written, because IsRequired stops protobuf-net from
        /// skipping default values; the two following rates behave the same way.
        /// </summary>
        [ProtoMember(2, Name = @"introducingBrokerCommissionRate", IsRequired = true)]
        public int IntroducingBrokerCommissionRate { get; set; }
        [ProtoMember(3, Name = @"pocketCommissionRate", IsRequired = true)]
        public int PocketCommissionRate { get; set; }
        [ProtoMember(4, Name = @"pocketMarkupRate", IsRequired = true)]
        public int PocketMarkupRate { get; set; }
        /// <summary>
        /// Starts as USD_PER_MILLION_USD, so a newly built instance sends that type unless it is
        /// changed.
        /// </summary>
        [ProtoMember(5, Name = @"ibCommissionsType", IsRequired = true)]
        public ProtoCommissionType IbCommissionsType { get; set; } = ProtoCommissionType.USD_PER_MILLION_USD;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    IbCommissionsType,
                    nameof(IbCommissionsType))
                .Property(
                    IntroducingBrokerCommissionRate,
                    nameof(IntroducingBrokerCommissionRate))
                .Property(
                    PocketCommissionRate,
                    nameof(PocketCommissionRate))
                .Property(
                    PocketMarkupRate,
                    nameof(PocketMarkupRate))
                .Property(
                    SymbolCategoryId,
                    nameof(SymbolCategoryId));
        }
    }
}
