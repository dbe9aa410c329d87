/*
 * Carries a follower's mirroring settings and session figures as a protobuf-net message. Most
 * members are required and always written. ReverseMirror and ForceMirroringMinVolume keep nullable
 * backing fields: their ShouldSerialize methods tell protobuf-net whether to write them, and their
 * Reset methods clear them. StrategyProvider nests a ProtoCHStrategyProvider message. Log hands
 * every property to an IProtoLogBuilder in alphabetical order, with set flags for the two optional
 * booleans.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyFollower : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"strategyFollowerId")]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// Optional nested message with no ShouldSerialize method, so a null reference is left off
        /// the wire. Log passes it without a set flag, so the builder can receive null.
        /// </summary>
        [ProtoMember(2, Name = @"strategyProvider")]
        public ProtoCHStrategyProvider StrategyProvider { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"followerCtidTraderAccountId")]
        public long FollowerCtidTraderAccountId { get; set; }

        /// <summary>
        /// Because the member is required, the initializer matters: a new instance sends
        /// FOLLOWING_STARTED unless Status is assigned.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"status")]
        public ProtoCHStrategyFollowerStatus Status { get; set; } = ProtoCHStrategyFollowerStatus.FOLLOWING_STARTED;

        /// <summary>
        /// Null means unset. The getter reads false for both unset and false, and only
        /// ShouldSerializeReverseMirror tells them apart.
        /// </summary>
        private bool? __pbn__ReverseMirror;

        /// <summary>
        /// Marked obsolete, yet it is still a contract member with tag 5 and Log still reads it.
        /// </summary>
        [ProtoMember(5, Name = @"reverseMirror")]
        [Obsolete]
        public bool ReverseMirror
        {
            get { return __pbn__ReverseMirror ?? default(bool); }
            set { __pbn__ReverseMirror = value; }
        }

        public bool ShouldSerializeReverseMirror()
        {
            return __pbn__ReverseMirror != null;
        }

        public void ResetReverseMirror()
        {
            __pbn__ReverseMirror = null;
        }

        /// <summary>
        /// The doubles are required too, so a new instance writes VolumeFactor and
        /// SessionSlRiskLevel as 0.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"volumeFactor")]
        public double VolumeFactor { get; set; }

        [ProtoMember(7, IsRequired = true, Name = @"forceRelativeSlInPips")]
        public int ForceRelativeSlInPips { get; set; }

        [ProtoMember(8, IsRequired = true, Name = @"forceRelativeTpInPips")]
        public int ForceRelativeTpInPips { get; set; }

        [ProtoMember(9, IsRequired = true, Name = @"sessionSlRiskLevel")]
        public double SessionSlRiskLevel { get; set; }

        [ProtoMember(10, IsRequired = true, Name = @"sessionStartingBalance")]
        public long SessionStartingBalance { get; set; }

        [ProtoMember(11, IsRequired = true, Name = @"sessionNetProfit")]
        public long SessionNetProfit { get; set; }

        /// <summary>
        /// Same pattern as ReverseMirror. Assigning false marks the field set and writes false, and
        /// ResetForceMirroringMinVolume is the only way back to unset.
        /// </summary>
        private bool? __pbn__ForceMirroringMinVolume;

        [ProtoMember(12, Name = @"forceMirroringMinVolume")]
        [DefaultValue(false)]
        public bool ForceMirroringMinVolume
        {
            get { return __pbn__ForceMirroringMinVolume ?? default(bool); }
            set { __pbn__ForceMirroringMinVolume = value; }
        }

        public bool ShouldSerializeForceMirroringMinVolume()
        {
            return __pbn__ForceMirroringMinVolume != null;
        }

        public void ResetForceMirroringMinVolume()
        {
            __pbn__ForceMirroringMinVolume = null;
        }

        /// <summary>
        /// SessionStartingBalance is the only value sent through SecureProperty. StrategyProvider
        /// is passed whole to Property, so the nested message reaches the builder as an object.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FollowerCtidTraderAccountId, nameof(FollowerCtidTraderAccountId))
                .Property(ForceMirroringMinVolume, ShouldSerializeForceMirroringMinVolume(),
                    nameof(ForceMirroringMinVolume))
                .Property(ForceRelativeSlInPips, nameof(ForceRelativeSlInPips))
                .Property(ForceRelativeTpInPips, nameof(ForceRelativeTpInPips))
                .Property(ReverseMirror, ShouldSerializeReverseMirror(), nameof(ReverseMirror))
                .Property(SessionNetProfit, nameof(SessionNetProfit))
                .Property(SessionSlRiskLevel, nameof(SessionSlRiskLevel))
                .SecureProperty(SessionStartingBalance, nameof(SessionStartingBalance))
                .Property(Status, nameof(Status))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId))
                .Property(StrategyProvider, nameof(StrategyProvider))
                .Property(VolumeFactor, nameof(VolumeFactor));
        }
    }
}
