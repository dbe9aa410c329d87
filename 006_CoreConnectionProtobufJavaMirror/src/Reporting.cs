/*
 * Defines three protobuf contracts: a fee record tying a follower to a provider with optional
 * amounts, and two small records describing a provider and a follower. Each keeps unknown wire
 * fields in its extension store and can write itself to a log builder. Only the fee record has
 * optional members. They use nullable backing fields plus ShouldSerialize and Reset methods, so an
 * unset value is left off the wire and reads as 0 or false, while required members are always
 * written.
 */
#region Using Directives

using Core.Connection.Protobuf.Common;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMFeeRecord : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that match no member here, so they survive being read and written
        /// again.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means absent. For these doubles, an explicitly assigned 0.0 is still present and
        /// written, while an unset one is omitted; the getters return 0D in both cases.
        /// </summary>
        private double? __pbn__VolumeFeeUsd;
        private double? __pbn__ManagementFeeUsd;
        private double? __pbn__PerformanceFeeUsd;
        private double? __pbn__TeldalioRoyalties;
        private bool? __pbn__ProviderDepositSkipped;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written on every serialization; Log passes it to TimestampProperty
        /// rather than the plain Property overload.
        /// </summary>
        [ProtoMember(1, Name = @"createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(2, Name = @"followerId", IsRequired = true)]
        public long FollowerId { get; set; }

        [ProtoMember(3, Name = @"providerId", IsRequired = true)]
        public long ProviderId { get; set; }

        [ProtoMember(4, Name = @"providerHasInnerBrokerName", IsRequired = true)]
        public bool ProviderHasInnerBrokerName { get; set; }

        [ProtoMember(5, Name = @"followerHasInnerBrokerName", IsRequired = true)]
        public bool FollowerHasInnerBrokerName { get; set; }

        /// <summary>
        /// Example: setting VolumeFeeUsd = 1.5 makes ShouldSerializeVolumeFeeUsd return true, and
        /// number 6 is written. ResetVolumeFeeUsd stores null, after which the getter returns 0 and
        /// number 6 is omitted.
        /// </summary>
        [ProtoMember(6, Name = @"volumeFeeUsd")]
        public double VolumeFeeUsd
        {
            get => __pbn__VolumeFeeUsd.GetValueOrDefault(0D);
            set => __pbn__VolumeFeeUsd = value;
        }

        public bool ShouldSerializeVolumeFeeUsd() => __pbn__VolumeFeeUsd != null;

        public void ResetVolumeFeeUsd() => __pbn__VolumeFeeUsd = null;

        [ProtoMember(7, Name = @"managementFeeUsd")]
        public double ManagementFeeUsd
        {
            get => __pbn__ManagementFeeUsd.GetValueOrDefault(0D);
            set => __pbn__ManagementFeeUsd = value;
        }

        public bool ShouldSerializeManagementFeeUsd() => __pbn__ManagementFeeUsd != null;

        public void ResetManagementFeeUsd() => __pbn__ManagementFeeUsd = null;

        [ProtoMember(8, Name = @"performanceFeeUsd")]
        public double PerformanceFeeUsd
        {
            get => __pbn__PerformanceFeeUsd.GetValueOrDefault(0D);
            set => __pbn__PerformanceFeeUsd = value;
        }

        public bool ShouldSerializePerformanceFeeUsd() => __pbn__PerformanceFeeUsd != null;

        public void ResetPerformanceFeeUsd() => __pbn__PerformanceFeeUsd = null;

        /// <summary>
        /// Follows the same presence rules as the other optional amounts, under number 9.
        /// </summary>
        [ProtoMember(9, Name = @"teldalioRoyalties")]
        public double TeldalioRoyalties
        {
            get => __pbn__TeldalioRoyalties.GetValueOrDefault(0D);
            set => __pbn__TeldalioRoyalties = value;
        }

        public bool ShouldSerializeTeldalioRoyalties() => __pbn__TeldalioRoyalties != null;

        public void ResetTeldalioRoyalties() => __pbn__TeldalioRoyalties = null;

        /// <summary>
        /// Optional flag that reads as false when absent, so only
        /// ShouldSerializeProviderDepositSkipped distinguishes an explicit false from no value.
        /// </summary>
        [ProtoMember(10, Name = @"providerDepositSkipped")]
        public bool ProviderDepositSkipped
        {
            get => __pbn__ProviderDepositSkipped.GetValueOrDefault(false);
            set => __pbn__ProviderDepositSkipped = value;
        }

        public bool ShouldSerializeProviderDepositSkipped() => __pbn__ProviderDepositSkipped != null;

        public void ResetProviderDepositSkipped() => __pbn__ProviderDepositSkipped = null;

        /// <summary>
        /// Logs required members without a flag and each optional member together with its
        /// ShouldSerialize result. It only reads fields.
        /// </summary>
        public void Log(IProtoLogBuilder builder) =>
            builder.TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
                .Property(FollowerHasInnerBrokerName, nameof(FollowerHasInnerBrokerName))
                .Property(FollowerId, nameof(FollowerId))
                .Property(ManagementFeeUsd, ShouldSerializeManagementFeeUsd(), nameof(ManagementFeeUsd))
                .Property(PerformanceFeeUsd, ShouldSerializePerformanceFeeUsd(), nameof(PerformanceFeeUsd))
                .Property(ProviderDepositSkipped, ShouldSerializeProviderDepositSkipped(),
                    nameof(ProviderDepositSkipped))
                .Property(ProviderHasInnerBrokerName, nameof(ProviderHasInnerBrokerName))
                .Property(ProviderId, nameof(ProviderId))
                .Property(TeldalioRoyalties, ShouldSerializeTeldalioRoyalties(), nameof(TeldalioRoyalties))
                .Property(VolumeFeeUsd, ShouldSerializeVolumeFeeUsd(), nameof(VolumeFeeUsd));
    }

    /// <summary>
    /// All four members are required. Number 4 is not mapped, so a message carrying it keeps that
    /// field in the extension store instead of a property.
    /// </summary>
    [ProtoContract]
    public class ProtoJMReportingProvider : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"providerId", IsRequired = true)]
        public long ProviderId { get; set; }

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"providerName", IsRequired = true)]
        public string ProviderName { get; set; }

        [ProtoMember(5, Name = @"isFromManagerEnvironment", IsRequired = true)]
        public bool IsFromManagerEnvironment { get; set; }

        public void Log(IProtoLogBuilder builder) =>
            builder.Property(IsFromManagerEnvironment, nameof(IsFromManagerEnvironment))
                .Property(ProviderId, nameof(ProviderId))
                .Property(ProviderName, nameof(ProviderName))
                .Property(TraderLogin, nameof(TraderLogin));
    }

    /// <summary>
    /// Same shape as the provider record, using numbers 1, 2 and 4. Number 3 is unmapped and, when
    /// present on the wire, goes into the extension store.
    /// </summary>
    [ProtoContract]
    public class ProtoJMReportingFollower : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"followerId", IsRequired = true)]
        public long FollowerId { get; set; }

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, Name = @"isFromManagerEnvironment", IsRequired = true)]
        public bool IsFromManagerEnvironment { get; set; }

        /// <summary>
        /// Logs the three required members without presence flags, since this class has no optional
        /// members.
        /// </summary>
        public void Log(IProtoLogBuilder builder) =>
            builder.Property(FollowerId, nameof(FollowerId))
                .Property(IsFromManagerEnvironment, nameof(IsFromManagerEnvironment))
                .Property(TraderLogin, nameof(TraderLogin));
    }
}
