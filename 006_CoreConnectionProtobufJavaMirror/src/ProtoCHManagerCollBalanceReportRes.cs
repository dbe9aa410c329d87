/*
 * Balance report response. It echoes the broker and time window and carries four stats blocks,
 * split into own and other providers and followers. Every field after the payload type is marked
 * required, so protobuf-net writes each of them even when it holds a default such as 0. None of
 * them have presence flags. Log passes all seven values to the builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerCollBalanceReportRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_COLL_BALANCE_REPORT_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_COLL_BALANCE_REPORT_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName{ get; set; }
        /// <summary>
        /// Unlike the request, these timestamps are plain longs, so after a read a zero cannot be
        /// told apart from a value the sender never set.
        /// </summary>
        [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp{ get; set; }
        [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp{ get; set; }
        /// <summary>
        /// The four stats properties are references that stay null until assigned; nothing in this
        /// class creates them.
        /// </summary>
        [ProtoMember(5, Name = "ownProvidersStats", IsRequired = true)]
        public ProtoCHManagerMirroringStats OwnProvidersStats{ get; set; }
        [ProtoMember(6, Name = "ownFollowersStats", IsRequired = true)]
        public ProtoCHManagerMirroringStats OwnFollowersStats{ get; set; }
        [ProtoMember(7, Name = "otherProvidersStats", IsRequired = true)]
        public ProtoCHManagerMirroringStats OtherProvidersStats{ get; set; }
        [ProtoMember(8, Name = "otherFollowersStats", IsRequired = true)]
        public ProtoCHManagerMirroringStats OtherFollowersStats{ get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Within each group, followers are logged before providers, which differs from
            // field-number order.
            protoLogger
                .Property(BrokerName, nameof(BrokerName))
                .Property(FromTimestamp, nameof(FromTimestamp))
                .Property(ToTimestamp, nameof(ToTimestamp))
                .Property(OwnFollowersStats, nameof(OwnFollowersStats))
                .Property(OwnProvidersStats, nameof(OwnProvidersStats))
                .Property(OtherFollowersStats, nameof(OtherFollowersStats))
                .Property(OtherProvidersStats, nameof(OtherProvidersStats));
        }
    }
}
