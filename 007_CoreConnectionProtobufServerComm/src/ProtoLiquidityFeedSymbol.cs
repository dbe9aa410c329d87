/*
 * Holds one symbol's settings within a liquidity feed as a protobuf-net message. It is linked to
 * its feed by LiquidityFeedId and to a symbol by SymbolId. Six fields are required and always
 * written, including when they are 0 or false. The price alias, trade alias, lot size and product
 * are optional and are kept in backing fields that may be null. For each optional field, the
 * getter substitutes a default when unset, ShouldSerialize tells protobuf-net whether to write it,
 * and Reset clears it.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLiquidityFeedSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private string _priceAlias;
        private string _tradeAlias;
        private long? _lpLotSize;
        private int? _product;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "symbolId", IsRequired = true)]
        public int SymbolId { get; set; }

        [DefaultValue("")]
        [ProtoMember(2, Name = "priceAlias", IsRequired = false)]
        public string PriceAlias
        {
            // A never-assigned alias reads as ""; assigning "" counts as set, so
            // ShouldSerializePriceAlias then returns true even though the getter returns the same
            // value.
            get => _priceAlias ?? "";
            set => _priceAlias = value;
        }

        public bool ShouldSerializePriceAlias() => _priceAlias != null;

        /// <summary>
        /// Setting the property to null does the same as this method.
        /// </summary>
        public void ResetPriceAlias() => _priceAlias = null;

        [DefaultValue("")]
        [ProtoMember(3, Name = "tradeAlias", IsRequired = false)]
        public string TradeAlias
        {
            // Follows the PriceAlias pattern: null and never-assigned both mean unset and read as
            // "".
            get => _tradeAlias ?? "";
            set => _tradeAlias = value;
        }

        public bool ShouldSerializeTradeAlias() => _tradeAlias != null;

        public void ResetTradeAlias() => _tradeAlias = null;

        [ProtoMember(4, Name = "liquidityFeedSymbolId", IsRequired = true)]
        public long LiquidityFeedSymbolId { get; set; }

        [ProtoMember(5, Name = "liquidityFeedId", IsRequired = true)]
        public long LiquidityFeedId { get; set; }

        /// <summary>
        /// Required, so false is written explicitly rather than omitted.
        /// </summary>
        [ProtoMember(6, Name = "sendInLots", IsRequired = true)]
        public bool SendInLots { get; set; }

        [ProtoMember(7, Name = "dealExpirationTimeout", IsRequired = true)]
        public long DealExpirationTimeout { get; set; }

        [ProtoMember(8, Name = "noQuoteTimeout", IsRequired = true)]
        public long NoQuoteTimeout { get; set; }

        [ProtoMember(9, Name = "lpLotSize", IsRequired = false)]
        public long LpLotSize
        {
            // An unset lot size reads as 0, the same as an explicit 0; ShouldSerializeLpLotSize is
            // the only way to tell them apart.
            get => _lpLotSize.GetValueOrDefault();
            set => _lpLotSize = value;
        }

        public bool ShouldSerializeLpLotSize() => _lpLotSize.HasValue;

        public void ResetLpLotSize() => _lpLotSize = null;
    
        [ProtoMember(10, Name = "product", IsRequired = false)]
        public int Product
        {
            // Unset reads as 0; for example, after ResetProduct, Product returns 0 and
            // ShouldSerializeProduct returns false, so the field is not written.
            get => _product.GetValueOrDefault();
            set => _product = value;
        }

        public bool ShouldSerializeProduct() => _product.HasValue;

        public void ResetProduct() => _product = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Logs every property in alphabetical order of name; each optional field also passes
            // its set state, so a default from an unset field can be told apart from a real value.
            builder
                .Property(
                    DealExpirationTimeout,
                    "DealExpirationTimeout"
                )
                .Property(
                    LiquidityFeedId,
                    "LiquidityFeedId"
                )
                .Property(
                    LiquidityFeedSymbolId,
                    "LiquidityFeedSymbolId"
                )
                .Property(
                    LpLotSize,
                    ShouldSerializeLpLotSize(),
                    "LpLotSize"
                )
                .Property(
                    NoQuoteTimeout,
                    "NoQuoteTimeout"
                )
                .Property(
                    PriceAlias,
                    ShouldSerializePriceAlias(),
                    "PriceAlias"
                )
                .Property(
                    Product, 
                    ShouldSerializeProduct(),
                    "Product"
                )
                .Property(
                    SendInLots,
                    "SendInLots"
                )
                .Property(
                    SymbolId,
                    "SymbolId"
                )
                .Property(
                    TradeAlias,
                    ShouldSerializeTradeAlias(),
                    "TradeAlias"
                );
        }
    }
}
