/*
 * Describes the protobuf response that carries an account's equity as a required long, with the
 * payload type defaulting to CH_GET_ACCOUNT_EQUITY_RES when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHGetAccountEquityRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_ACCOUNT_EQUITY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_ACCOUNT_EQUITY_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// A plain auto-property with IsRequired, so the field is always written, including when it
        /// is 0.
        /// </summary>
        [ProtoMember(2, Name = "equity", IsRequired = true)]
        public long Equity { get; set; }

        /// <summary>
        /// Logs only Equity; the payload type is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Equity)
                ;
        }

        /// <summary>
        /// Casts the enum to uint for code that handles messages through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
