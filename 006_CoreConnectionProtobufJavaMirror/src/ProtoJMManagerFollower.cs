/*
 * Defines a protobuf-net message linking a follower trader to a strategy provider. It carries
 * identifiers, the provider name, status and a volume factor, plus an optional nickname, equity
 * threshold and minimum-volume flag. Required members are plain properties written every time. The
 * optional members track presence, the nickname through a nullable string and the others through
 * nullable value types, and their ShouldSerialize and Reset methods control whether each field is
 * written. Log forwards all members to a proto log builder, with presence flags for the optional
 * ones.
 */
using System;
using System.ComponentModel;

using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMManagerFollower : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means the nickname field is absent; an empty string counts as a present value.
        /// </summary>
        private string __pbn__Nickname;
        private long? __pbn__AccountSlEquityThreshold;
        private bool? __pbn__ForceMirroringMinVolume;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(2, Name = "followerTraderId", IsRequired = true)]
        public long FollowerTraderId { get; set; }

        [ProtoMember(3, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// DefaultValue declares an empty string as the default of this member.
        /// </summary>
        [ProtoMember(4, Name = "nickname", IsRequired = false)]
        [DefaultValue("")]
        public string Nickname
        {
          // The getter never returns null: an unassigned nickname reads as an empty string.
          // Assigning null through the setter clears the field just as ResetNickname does.
          get => this.__pbn__Nickname ?? "";
          set => this.__pbn__Nickname = value;
        }
        /// <summary>
        /// True for any assigned non-null string, including an explicit empty string. So Nickname =
        /// "" puts an empty field 4 on the wire, while an unassigned nickname omits it.
        /// </summary>
        public bool ShouldSerializeNickname()
          => this.__pbn__Nickname != null;
        public void ResetNickname()
          => this.__pbn__Nickname = null;

        [ProtoMember(5, Name = "strategyProviderName", IsRequired = true)]
        public string StrategyProviderName { get; set; }

        [ProtoMember(6, Name = "strategyProviderTraderId", IsRequired = true)]
        public long StrategyProviderTraderId { get; set; }

        [ProtoMember(7, Name = "externalProvider", IsRequired = true)]
        public bool ExternalProvider { get; set; }

        /// <summary>
        /// Declared before field 8; only tag numbers fix the wire layout. New instances start at
        /// FOLLOWING_STARTED.
        /// </summary>
        [ProtoMember(9, Name = "followerStatus", IsRequired = true)]
        public ProtoCHStrategyFollowerStatus FollowerStatus { get; set; } = ProtoCHStrategyFollowerStatus.FOLLOWING_STARTED;

        /// <summary>
        /// Required in this message, so 0.0 is written when it was never assigned, with no way to
        /// mark it absent.
        /// </summary>
        [ProtoMember(8, Name = "volumeFactor", IsRequired = true)]
        public double VolumeFactor { get; set; }

        /// <summary>
        /// Reads 0 while unassigned; check ShouldSerializeAccountSlEquityThreshold to tell that
        /// apart from an assigned 0.
        /// </summary>
        [ProtoMember(10, Name = "accountSlEquityThreshold", IsRequired = false)]
        public long AccountSlEquityThreshold
        {
          get => this.__pbn__AccountSlEquityThreshold.GetValueOrDefault();
          set => this.__pbn__AccountSlEquityThreshold = new long?(value);
        }
        public bool ShouldSerializeAccountSlEquityThreshold()
          => this.__pbn__AccountSlEquityThreshold.HasValue;
        public void ResetAccountSlEquityThreshold()
          => this.__pbn__AccountSlEquityThreshold = new long?();

        /// <summary>
        /// Still serialized as field 11 and still logged despite Obsolete, which only warns callers
        /// at compile time.
        /// </summary>
        [Obsolete]
        [ProtoMember(11, Name = "forceMirroringMinVolume", IsRequired = false)]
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
        /// The parameter is named protoLogger but plays the builder role. Members are logged in
        /// alphabetical order of name.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
          protoLogger.Property(this.AccountSlEquityThreshold, this.ShouldSerializeAccountSlEquityThreshold(), "AccountSlEquityThreshold").Property(this.ExternalProvider, "ExternalProvider").Property(this.FollowerStatus, "FollowerStatus").Property(this.FollowerTraderId, "FollowerTraderId").Property(this.ForceMirroringMinVolume, this.ShouldSerializeForceMirroringMinVolume(), "ForceMirroringMinVolume").Property(this.Nickname, this.ShouldSerializeNickname(), "Nickname").Property(this.StrategyFollowerId, "StrategyFollowerId").Property(this.StrategyProviderId, "StrategyProviderId").Property(this.StrategyProviderName, "StrategyProviderName").Property(this.StrategyProviderTraderId, "StrategyProviderTraderId").Property(this.VolumeFactor, "VolumeFactor");
        }
    }
}
