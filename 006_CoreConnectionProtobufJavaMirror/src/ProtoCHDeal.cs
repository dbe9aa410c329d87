/*
 * Carries one deal as a protobuf-net message. Its required members are written on every
 * serialization, and its optional members keep their presence in nullable backing fields.
 * protobuf-net calls ShouldSerializeX to decide whether to write field X, and ResetX returns X to
 * unset, so whether a field is set is known only from its backing field. Tags the class does not
 * declare are kept in the extension slot. Log passes every property to a log builder, adding a
 * presence flag where the property has one.
 */
using System;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Each ProtoMember tag, not the property name or order, identifies the field on the wire.
    /// Changing a tag sends previously written values into the extension slot instead of the
    /// property.
    /// </summary>
    [ProtoContract]
    public class ProtoCHDeal : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until
        /// Extensible.GetExtensionObject is called with createIfMissing true, and it lets unknown
        /// fields survive a read-then-write round trip.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Passing the field by ref lets the helper create the extension and store it here, but
            // only when the caller asks for one to be created.
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// IsRequired makes protobuf-net write these members even when they hold zero, so a
        /// receiver always gets a value for them.
        /// </summary>
        [ProtoMember(1, Name="dealId", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long DealId { get; set; }

        [ProtoMember(2, Name="positionId", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long PositionId { get; set; }

        [ProtoMember(3, Name="orderId", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long OrderId { get; set; }

        [ProtoMember(4, IsRequired=true, Name="tradeSide", DataFormat=DataFormat.TwosComplement)]
        public ProtoCMTradeSide TradeSide { get; set; } = ProtoCMTradeSide.BUY;

        [ProtoMember(5, Name="volume", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long Volume { get; set; }

        [ProtoMember(6, Name="filledVolume", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long FilledVolume { get; set; }

        [ProtoMember(7, Name="symbol", IsRequired=true)]
        public ProtoCHSymbol Symbol { get; set; }

        [ProtoMember(8, Name="createTimestamp", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(9, Name="executionTimestamp", DataFormat=DataFormat.TwosComplement, IsRequired=true)]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// Null means never set or reset. The public getter hides this by returning 0, so a caller
        /// that needs to know presence must ask ShouldSerializeCommission.
        /// </summary>
        private long? __pbn__Commission;
        /// <summary>
        /// Marked Obsolete for callers, yet it is still serialized under tag 10 and still logged.
        /// </summary>
        [Obsolete]
        [ProtoMember(10, IsRequired=false, Name="commission", DataFormat=DataFormat.TwosComplement)]
        public long Commission
        {
            get { return __pbn__Commission.GetValueOrDefault(); }
            set { __pbn__Commission = value; }
        }

        /// <summary>
        /// Example: after Commission = 0 the getter reads 0 and this returns true, so 0 goes on the
        /// wire. After ResetCommission the getter still reads 0, but this returns false and the
        /// field is omitted.
        /// </summary>
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        [ProtoMember(11, Name="executionPrice", DataFormat=DataFormat.FixedSize, IsRequired=true)]
        public double ExecutionPrice { get; set; }

        [ProtoMember(12, Name="baseToUsdConversionRate", DataFormat=DataFormat.FixedSize, IsRequired=true)]
        public double BaseToUsdConversionRate { get; set; }

        [ProtoMember(13, Name="marginRate", DataFormat=DataFormat.FixedSize, IsRequired=true)]
        public double MarginRate { get; set; }

        private string __pbn__Channel;
        [ProtoMember(14, IsRequired=false, Name="channel", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            // An unset channel reads as an empty string, matching the DefaultValue attribute, so
            // callers never receive null. Assigning null returns the field to unset.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private string __pbn__Label;
        [ProtoMember(15, IsRequired=false, Name="label", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Label
        {
            get { return __pbn__Label ?? ""; }
            set { __pbn__Label = value; }
        }
        
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        private string __pbn__Comment;
        [ProtoMember(16, IsRequired=false, Name="comment", DataFormat=DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        /// <summary>
        /// A nested message with no nullable wrapper or ShouldSerialize method; its presence is
        /// simply whether the reference is non-null.
        /// </summary>
        [ProtoMember(17, IsRequired=false, Name="positionCloseDetails", DataFormat=DataFormat.Default)]
        public ProtoCHPositionCloseDetails PositionCloseDetails { get; set; }

        private long? __pbn__MirroringCommission;
        [Obsolete]
        [ProtoMember(19, IsRequired=false, Name="mirroringCommission", DataFormat=DataFormat.TwosComplement)]
        public long MirroringCommission
        {
            get { return __pbn__MirroringCommission.GetValueOrDefault(); }
            set { __pbn__MirroringCommission = value; }
        }

        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        private long? __pbn__TotalTradedVolumeInUsd;
        /// <summary>
        /// Uses the same presence pattern as Commission but carries no Obsolete marker.
        /// </summary>
        [ProtoMember(20, IsRequired=false, Name="totalTradedVolumeInUsd", DataFormat=DataFormat.TwosComplement)]
        public long TotalTradedVolumeInUsd
        {
            get { return __pbn__TotalTradedVolumeInUsd.GetValueOrDefault(); }
            set { __pbn__TotalTradedVolumeInUsd = value; }
        }

        public bool ShouldSerializeTotalTradedVolumeInUsd() => __pbn__TotalTradedVolumeInUsd != null;
        public void ResetTotalTradedVolumeInUsd() => __pbn__TotalTradedVolumeInUsd = null;

        private ProtoJMDealStatus? __pbn__DealStatus;
        [ProtoMember(21, IsRequired=false, Name="dealStatus", DataFormat=DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(ProtoJMDealStatus.FILLED)]
        public ProtoJMDealStatus DealStatus
        {
            // An unset status reads as FILLED, the value the DefaultValue attribute declares. Yet
            // ShouldSerializeDealStatus stays false until a value is assigned, and it turns true
            // even when the assigned value is FILLED.
            get { return __pbn__DealStatus ?? ProtoJMDealStatus.FILLED; }
            set { __pbn__DealStatus = value; }
        }

        public bool ShouldSerializeDealStatus() => __pbn__DealStatus != null;
        public void ResetDealStatus() => __pbn__DealStatus = null;
        
        /// <summary>
        /// Properties are passed in alphabetical order of name. Each optional one carries its
        /// ShouldSerialize result, so the builder can tell an unset field from one holding 0, an
        /// empty string or FILLED. The two timestamps go through TimestampProperty instead of
        /// Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(this.BaseToUsdConversionRate, nameof(this.BaseToUsdConversionRate))
                .Property(this.Channel, this.ShouldSerializeChannel(), nameof(this.Channel))
                .Property(this.Comment, this.ShouldSerializeComment(), nameof(this.Comment))
                .Property(this.Commission, this.ShouldSerializeCommission(), nameof(this.Commission))
                .TimestampProperty(this.CreateTimestamp, nameof(this.CreateTimestamp))
                .Property(this.DealId, nameof(this.DealId))
                .Property(this.DealStatus, this.ShouldSerializeDealStatus(), nameof(this.DealStatus))
                .Property(this.ExecutionPrice, nameof(this.ExecutionPrice))
                .TimestampProperty(this.ExecutionTimestamp, nameof(this.ExecutionTimestamp))
                .Property(this.FilledVolume, nameof(this.FilledVolume))
                .Property(this.Label, this.ShouldSerializeLabel(), nameof(this.Label))
                .Property(this.MarginRate, nameof(this.MarginRate))
                .Property(this.MirroringCommission, this.ShouldSerializeMirroringCommission(), nameof(this.MirroringCommission))
                .Property(this.OrderId, nameof(this.OrderId))
                .Property(this.PositionCloseDetails, nameof(this.PositionCloseDetails))
                .Property(this.PositionId, nameof(this.PositionId))
                .Property(this.Symbol, nameof(this.Symbol))
                .Property(this.TotalTradedVolumeInUsd, this.ShouldSerializeTotalTradedVolumeInUsd(), nameof(this.TotalTradedVolumeInUsd))
                .Property(this.TradeSide, nameof(this.TradeSide))
                .Property(this.Volume, nameof(this.Volume));
        }
    }
}
