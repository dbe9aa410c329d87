/*
 * Carries a trader and an equity threshold as a protobuf message whose two members are both
 * required. It can also describe itself to a log builder, which receives the threshold first and
 * then the nested trader.
 */
#region Using Directives

using Core.Connection.Protobuf.Common;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMMirroringEquitySL : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that match neither member, so they are kept when the message is
        /// written again.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"trader", IsRequired = true)]
        public ProtoJMTrader Trader { get; set; }

        [ProtoMember(2, Name = @"accountSlEquityThreshold", IsRequired = true)]
        public long AccountSlEquityThreshold { get; set; }

        public void Log(IProtoLogBuilder builder) =>
            builder.Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(Trader, nameof(Trader));
    }
}
