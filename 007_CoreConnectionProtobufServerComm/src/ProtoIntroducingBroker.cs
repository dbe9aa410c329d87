/*
 * Describes an introducing broker record as a nested protobuf-net message. It holds an optional
 * rank id with tracked presence, a repeated list of ProtoTraderRank entries and a required monthly
 * volume, and its Log method reports all three.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIntroducingBroker : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private int? __pbn__RankId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1,Name = "rankId",IsRequired = false)]
        public int RankId
        {
            get { return __pbn__RankId.GetValueOrDefault(); }
            set { __pbn__RankId = value; }
        }
        public bool ShouldSerializeRankId() => __pbn__RankId != null;
        public void ResetRankId() => __pbn__RankId = null;

        [ProtoMember(2,Name = "rank",IsRequired = false)]
        public List<ProtoTraderRank> Rank { get; } = new List<ProtoTraderRank>();
  
        [ProtoMember(3,Name = "monthlyVolumeInUsd",IsRequired = true)]
        public long MonthlyVolumeInUsd { get; set;}

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Labels are string literals, so renaming a property leaves its log label unchanged.
            protoLogger.Property(RankId, ShouldSerializeRankId(), "RankId")
                .Property(MonthlyVolumeInUsd, "MonthlyVolumeInUsd")
                .ListProperty(Rank, "Rank");
        }

    }
}
