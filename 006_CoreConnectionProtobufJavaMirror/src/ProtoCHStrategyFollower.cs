/*
 * Defines a protobuf-net message describing one follower of a strategy: required identifiers and
 * status, plus a set of optional settings, and a way to write itself to a proto log. Required
 * members are plain auto-properties that are written on every serialization. Each optional scalar
 * keeps a nullable backing field, so "never assigned" can be told apart from an assigned zero or
 * false. protobuf-net calls the ShouldSerialize methods to decide which optional fields go on the
 * wire, and the Reset methods return a field to the unassigned state. Unknown fields met while
 * reading are held in the extension object, so they survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyFollower : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare; GetExtensionObject
        /// creates it on demand.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Each nullable backing field below is null until its property is assigned. Null means the
        /// field is absent from the message, not that it holds 0 or false.
        /// </summary>
        private bool? __pbn__ReverseMirror;
        private double? __pbn__VolumeFactor;
        private int? __pbn__ForceRelativeSlInPips;
        private int? __pbn__ForceRelativeTpInPips;
        private double? __pbn__SessionSlRiskLevel;
        private long? __pbn__SessionStartingBalance;
        private long? __pbn__SessionNetProfit;
        private bool? __pbn__ForceMirroringMinVolume;

        /// <summary>
        /// Explicit interface implementation, so protobuf-net can reach the extension store without
        /// it appearing on the public surface of the class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write this field on every serialization, even when it is
        /// 0.
        /// </summary>
        [ProtoMember(1, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// Obsolete only raises compiler warnings for callers. The member is still serialized as
        /// field 2 and still logged, while field 13 below carries a provider of a different type.
        /// </summary>
        [Obsolete]
        [ProtoMember(2, Name = "strategyProvider", IsRequired = false)]
        public ProtoCHStrategyProvider StrategyProvider { get; set; }

        /// <summary>
        /// Declared out of numeric order. Only the tag number fixes the wire position, so moving
        /// declarations around changes nothing on the wire.
        /// </summary>
        [ProtoMember(13, Name = "provider", IsRequired = false)]
        public ProtoJMStrategyProvider Provider { get; set; }

        [ProtoMember(3, Name = "followerCtidTraderAccountId", IsRequired = true)]
        public long FollowerCtidTraderAccountId { get; set; }

        /// <summary>
        /// Because of the initializer, a newly constructed instance reports FOLLOWING_STARTED until
        /// Status is set or field 4 is read.
        /// </summary>
        [ProtoMember(4, Name = "status", IsRequired = true)]
        public ProtoCHStrategyFollowerStatus Status { get; set; } =
            ProtoCHStrategyFollowerStatus.FOLLOWING_STARTED;

        [Obsolete]
        [ProtoMember(5, Name = "reverseMirror", IsRequired = false)]
        public bool ReverseMirror
        {
          // An unassigned value reads as false; use ShouldSerializeReverseMirror to tell
          // unassigned from an explicit false.
          get => this.__pbn__ReverseMirror.GetValueOrDefault();
          set => this.__pbn__ReverseMirror = new bool?(value);
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write field 5. It is true only after the
        /// setter has run and before ResetReverseMirror is called.
        /// </summary>
        public bool ShouldSerializeReverseMirror()
          => this.__pbn__ReverseMirror.HasValue;
        /// <summary>
        /// new bool?() is null, so the field goes back to being absent and is omitted on the next
        /// write.
        /// </summary>
        public void ResetReverseMirror()
          => this.__pbn__ReverseMirror = new bool?();

        [Obsolete]
        [ProtoMember(6, Name = "volumeFactor", IsRequired = false)]
        public double VolumeFactor
        {
          // Worked case: on a fresh instance VolumeFactor reads 0.0 and
          // ShouldSerializeVolumeFactor is false, so field 6 is omitted. After VolumeFactor = 0 it
          // still reads 0.0, but the method turns true and 0.0 is written.
          get => this.__pbn__VolumeFactor.GetValueOrDefault();
          set => this.__pbn__VolumeFactor = new double?(value);
        }
        public bool ShouldSerializeVolumeFactor()
          => this.__pbn__VolumeFactor.HasValue;
        public void ResetVolumeFactor()
          => this.__pbn__VolumeFactor = new double?();

        [Obsolete]
        [ProtoMember(7, Name = "forceRelativeSlInPips", IsRequired = false)]
        public int ForceRelativeSlInPips
        {
          get => this.__pbn__ForceRelativeSlInPips.GetValueOrDefault();
          set => this.__pbn__ForceRelativeSlInPips = new int?(value);
        }
        public bool ShouldSerializeForceRelativeSlInPips()
          => this.__pbn__ForceRelativeSlInPips.HasValue;
        public void ResetForceRelativeSlInPips()
          => this.__pbn__ForceRelativeSlInPips = new int?();

        [Obsolete]
        [ProtoMember(8, Name = "forceRelativeTpInPips", IsRequired = false)]
        public int ForceRelativeTpInPips
        {
          get => this.__pbn__ForceRelativeTpInPips.GetValueOrDefault();
          set => this.__pbn__ForceRelativeTpInPips = new int?(value);
        }
        public bool ShouldSerializeForceRelativeTpInPips()
          => this.__pbn__ForceRelativeTpInPips.HasValue;
        public void ResetForceRelativeTpInPips()
          => this.__pbn__ForceRelativeTpInPips = new int?();

        [Obsolete]
        [ProtoMember(9, Name = "sessionSlRiskLevel", IsRequired = false)]
        public double SessionSlRiskLevel
        {
          get => this.__pbn__SessionSlRiskLevel.GetValueOrDefault();
          set => this.__pbn__SessionSlRiskLevel = new double?(value);
        }
        public bool ShouldSerializeSessionSlRiskLevel()
          => this.__pbn__SessionSlRiskLevel.HasValue;
        public void ResetSessionSlRiskLevel()
          => this.__pbn__SessionSlRiskLevel = new double?();

        [Obsolete]
        [ProtoMember(10, Name = "sessionStartingBalance", IsRequired = false)]
        public long SessionStartingBalance
        {
          get => this.__pbn__SessionStartingBalance.GetValueOrDefault();
          set => this.__pbn__SessionStartingBalance = new long?(value);
        }
        public bool ShouldSerializeSessionStartingBalance()
          => this.__pbn__SessionStartingBalance.HasValue;
        public void ResetSessionStartingBalance()
          => this.__pbn__SessionStartingBalance = new long?();

        [Obsolete]
        [ProtoMember(11, Name = "sessionNetProfit", IsRequired = false)]
        public long SessionNetProfit
        {
          get => this.__pbn__SessionNetProfit.GetValueOrDefault();
          set => this.__pbn__SessionNetProfit = new long?(value);
        }
        public bool ShouldSerializeSessionNetProfit()
          => this.__pbn__SessionNetProfit.HasValue;
        public void ResetSessionNetProfit()
          => this.__pbn__SessionNetProfit = new long?();

        /// <summary>
        /// The only optional member here without Obsolete. DefaultValue(false) declares false as
        /// its default alongside the presence tracking in the backing field.
        /// </summary>
        [ProtoMember(12, Name = "forceMirroringMinVolume", IsRequired = false)]
        [DefaultValue(false)]
        public bool ForceMirroringMinVolume
        {
          get => this.__pbn__ForceMirroringMinVolume.GetValueOrDefault();
          set => this.__pbn__ForceMirroringMinVolume = new bool?(value);
        }
        public bool ShouldSerializeForceMirroringMinVolume()
          => this.__pbn__ForceMirroringMinVolume.HasValue;
        public void ResetForceMirroringMinVolume()
          => this.__pbn__ForceMirroringMinVolume = new bool?();

        /// <summary>
        /// Writes every member to the builder in alphabetical order of name. Optional scalars also
        /// pass their ShouldSerialize result, so the builder gets presence together with the value;
        /// required members and the two provider objects pass only the value.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
          // SessionStartingBalance goes through SecureProperty instead of Property, unlike every
          // other member in this chain.
          builder.Property(this.FollowerCtidTraderAccountId, "FollowerCtidTraderAccountId").Property(this.ForceMirroringMinVolume, this.ShouldSerializeForceMirroringMinVolume(), "ForceMirroringMinVolume").Property(this.ForceRelativeSlInPips, this.ShouldSerializeForceRelativeSlInPips(), "ForceRelativeSlInPips").Property(this.ForceRelativeTpInPips, this.ShouldSerializeForceRelativeTpInPips(), "ForceRelativeTpInPips").Property(this.Provider, "Provider").Property(this.ReverseMirror, this.ShouldSerializeReverseMirror(), "ReverseMirror").Property(this.SessionNetProfit, this.ShouldSerializeSessionNetProfit(), "SessionNetProfit").Property(this.SessionSlRiskLevel, this.ShouldSerializeSessionSlRiskLevel(), "SessionSlRiskLevel").SecureProperty(this.SessionStartingBalance, this.ShouldSerializeSessionStartingBalance(), "SessionStartingBalance").Property(this.Status, "Status").Property(this.StrategyFollowerId, "StrategyFollowerId").Property(this.StrategyProvider, "StrategyProvider").Property(this.VolumeFactor, this.ShouldSerializeVolumeFactor(), "VolumeFactor");
        }
    }
}
