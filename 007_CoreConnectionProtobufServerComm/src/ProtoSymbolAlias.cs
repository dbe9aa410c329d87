/*
 * Pairs a required id and name with two optional alias strings in a protobuf-net message, and logs
 * all four through IProtoLogBuilder. The alias strings use nullable backing fields, so a sender
 * can leave either one out, send it empty or send a value, and the ShouldSerialize methods report
 * which of these happened.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSymbolAlias : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"id", IsRequired = true)]
        public long Id { get; set; }
        /// <summary>
        /// Null until assigned; unlike the alias properties, it has no fallback.
        /// </summary>
        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// Reads "" when unset. Assigning null has the same effect as ResetAutochartistAlias, while
        /// assigning "" marks the field present, so an empty string goes out as field 3.
        /// </summary>
        [ProtoMember(3, Name = @"autochartistAlias")]
        [DefaultValue("")]
        public string AutochartistAlias
        {
            get => __pbn__AutochartistAlias ?? "";
            set => __pbn__AutochartistAlias = value;
        }
        public bool ShouldSerializeAutochartistAlias() => __pbn__AutochartistAlias != null;
        public void ResetAutochartistAlias() => __pbn__AutochartistAlias = null;
        private string __pbn__AutochartistAlias;

        /// <summary>
        /// Same pattern under field 4; the two aliases are tracked independently, so either can be
        /// present without the other.
        /// </summary>
        [ProtoMember(4, Name = @"tradingCentralAlias")]
        [DefaultValue("")]
        public string TradingCentralAlias
        {
            get => __pbn__TradingCentralAlias ?? "";
            set => __pbn__TradingCentralAlias = value;
        }
        public bool ShouldSerializeTradingCentralAlias() => __pbn__TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => __pbn__TradingCentralAlias = null;
        private string __pbn__TradingCentralAlias;

        /// <summary>
        /// Logged alphabetically by name; each alias carries its presence flag, while Id and Name
        /// pass only value and name.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    AutochartistAlias,
                    ShouldSerializeAutochartistAlias(),
                    nameof(AutochartistAlias))
                .Property(
                    Id,
                    nameof(Id))
                .Property(
                    Name,
                    nameof(Name))
                .Property(
                    TradingCentralAlias,
                    ShouldSerializeTradingCentralAlias(),
                    nameof(TradingCentralAlias));
        }
    }
}
