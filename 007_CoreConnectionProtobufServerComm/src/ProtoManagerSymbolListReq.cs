/*
 * Defines a protobuf-net request for a manager's symbols, with a payload type defaulting to its
 * own request constant and an optional strategySymbols flag. Both optional fields use nullable
 * backing fields plus ShouldSerialize and Reset methods, so protobuf-net writes them only when
 * set.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoManagerSymbolListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        /// <summary>
        /// Null means the flag was never set; the getter then reads false.
        /// </summary>
        private bool? strategySymbols;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_LIST_REQ;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        [ProtoMember(2, Name = "strategySymbols")]
        [DefaultValue(false)]
        public bool StrategySymbols
        {
            get => this.strategySymbols.GetValueOrDefault();
            set => this.strategySymbols = value;
        }

        /// <summary>
        /// Example: setting StrategySymbols = false stores a value, so field 2 is written as false;
        /// a new instance reports false but writes nothing.
        /// </summary>
        public bool ShouldSerializeStrategySymbols() => this.strategySymbols.HasValue;

        public void ResetStrategySymbols() => this.strategySymbols = null;

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            // Passes the presence flag along with the value so the log builder receives both.
            _ = builder.Property(this.StrategySymbols, this.ShouldSerializeStrategySymbols(), nameof(this.StrategySymbols));
        }
    }
}
