/*
 * Defines a protobuf-net event message that reports one execution. It can carry any of a position,
 * an order, a deal, a deposit/withdrawal or a bonus deposit/withdrawal, plus optional scalar
 * details. Optional scalars use nullable backing fields, with ShouldSerialize and Reset methods
 * for presence. Nested messages are simply null when absent. Two helpers read the carried order
 * and position: one formats the later of their update times, and one flags an order that ended
 * with only part of its volume executed.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExecutionEvent : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoPositionChangedEvent
    {
        /// <summary>
        /// Unknown fields read from the wire are stored in __pbn__extensionData. The store is
        /// created only when createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The execution type is required and is initialised to ORDER_ACCEPTED. A new event sent
        /// without setting it therefore reports an accepted order.
        /// </summary>
        [ProtoMember(2, Name = @"executionType", IsRequired = true)]
        public ProtoExecutionType ExecutionType { get; set; } = ProtoExecutionType.ORDER_ACCEPTED;

        [ProtoMember(4, Name = @"position")]
        public ProtoPosition Position { get; set; }

        [ProtoMember(5, Name = @"order")]
        public ProtoOrder Order { get; set; }

        private string __pbn__ErrorCode;
        [ProtoMember(6, Name = @"errorCode")]
        [global::System.ComponentModel.DefaultValue("")]
        public string ErrorCode
        {
            // An unset error code reads as an empty string rather than null, so callers can
            // compare or concatenate it without a null check.
            get { return __pbn__ErrorCode ?? ""; }
            set { __pbn__ErrorCode = value; }
        }
        public bool ShouldSerializeErrorCode() => __pbn__ErrorCode != null;
        public void ResetErrorCode() => __pbn__ErrorCode = null;

        [ProtoMember(7, Name = @"depositWithdraw")]
        public ProtoDepositWithdraw DepositWithdraw { get; set; }

        [ProtoMember(8, Name = @"deal")]
        public ProtoDeal Deal { get; set; }

        private ulong? __pbn__EventId;
        [ProtoMember(9, Name = @"eventId")]
        public ulong EventId
        {
            get { return __pbn__EventId ?? default; }
            set { __pbn__EventId = value; }
        }
        public bool ShouldSerializeEventId() => __pbn__EventId != null;
        public void ResetEventId() => __pbn__EventId = null;

        [ProtoMember(10, Name = @"bonusDepositWithdraw")]
        public ProtoBonusDepositWithdraw BonusDepositWithdraw { get; set; }

        private bool? __pbn__IsServerEvent;
        [ProtoMember(11, Name = @"isServerEvent")]
        public bool IsServerEvent
        {
            get { return __pbn__IsServerEvent ?? false; }
            set { __pbn__IsServerEvent = value; }
        }
        public bool ShouldSerializeIsServerEvent() => __pbn__IsServerEvent != null;
        public void ResetIsServerEvent() => __pbn__IsServerEvent = null;

        private double? __pbn__DepositToUsdRate;
        [ProtoMember(12, Name = @"depositToUsdRate")]
        public double DepositToUsdRate
        {
            get { return __pbn__DepositToUsdRate ?? default; }
            set { __pbn__DepositToUsdRate = value; }
        }
        public bool ShouldSerializeDepositToUsdRate() => __pbn__DepositToUsdRate != null;
        public void ResetDepositToUsdRate() => __pbn__DepositToUsdRate = null;

        private bool? __pbn__NotifyBigVolume;
        [ProtoMember(13, Name = @"notifyBigVolume")]
        public bool NotifyBigVolume
        {
            get { return __pbn__NotifyBigVolume ?? false; }
            set { __pbn__NotifyBigVolume = value; }
        }
        public bool ShouldSerializeNotifyBigVolume() => __pbn__NotifyBigVolume != null;
        public void ResetNotifyBigVolume() => __pbn__NotifyBigVolume = null;


        public void Log(IProtoLogBuilder builder)
        {
            // Properties are logged in alphabetical order of name. Optional scalars carry their
            // presence flag; nested messages are passed as they are and may be null.
            builder
                .Property(BonusDepositWithdraw, nameof(BonusDepositWithdraw))
                .Property(Deal, nameof(Deal))
                .Property(DepositToUsdRate, ShouldSerializeDepositToUsdRate(), nameof(DepositToUsdRate))
                .Property(DepositWithdraw, nameof(DepositWithdraw))
                .Property(ErrorCode, ShouldSerializeErrorCode(), nameof(ErrorCode))
                .Property(EventId, ShouldSerializeEventId(), nameof(EventId))
                .Property(ExecutionType, nameof(ExecutionType))
                .Property(IsServerEvent, ShouldSerializeIsServerEvent(), nameof(IsServerEvent))
                .Property(NotifyBigVolume, ShouldSerializeNotifyBigVolume(), nameof(NotifyBigVolume))
                .Property(Order, nameof(Order))
                .Property(Position, nameof(Position));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Returns the later of the position's and the order's last-update times, formatted with
        /// invariant culture as "(dd/MM/yyyy HH:mm:ss.fff UTC+0)". It returns an empty string when
        /// neither time is set.
        /// </summary>
        public string GetUpdateTimeAsString()
        {
            bool isOrderTimeSet = Order != null && Order.ShouldSerializeUtcLastUpdateTimestamp();
            bool isPositionTimeSet = Position != null && Position.ShouldSerializeUtcLastUpdateTimestamp();
            // A missing message, or a timestamp whose presence flag is false, becomes
            // DateTime.MinValue. That way it loses any comparison and serves as a "none" marker.
            var positionTime = isPositionTimeSet ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Position.UtcLastUpdateTimestamp) : DateTime.MinValue;
            var orderTime = isOrderTimeSet ? UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Order.UtcLastUpdateTimestamp) : DateTime.MinValue;
            // The position time wins only if it is strictly later. On a tie, or when only the
            // order time is set, the order time is used. Example: position unset and order set
            // gives orderTime.
            var updateTime = positionTime > orderTime ? positionTime : orderTime;
            return updateTime == DateTime.MinValue ? string.Empty : $"({updateTime.ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture)} UTC+0)";
        }

        /// <summary>
        /// Is true only when an order is present, the execution type is ORDER_CANCELLED,
        /// ORDER_REJECTED or ORDER_EXPIRED, and some volume has already executed.
        /// </summary>
        public bool IsOrderPartiallyFilled()
        {
            if (Order == null)
                return false;

            // The "or" alternatives group inside the pattern before && applies. Example:
            // ORDER_CANCELLED with ExecutedVolume 5 gives true. ORDER_FILLED with 5 gives false.
            // ORDER_EXPIRED with 0 gives false.
            return ExecutionType is ProtoExecutionType.ORDER_CANCELLED or ProtoExecutionType.ORDER_REJECTED or ProtoExecutionType.ORDER_EXPIRED 
                   && Order.ExecutedVolume > 0;
        }
    }
}
