using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

/// <summary>
///     Represents an order with various attributes related to trading,
///     including execution prices, trade timestamps, order status, and more.
/// </summary>
[ProtoContract]
public class ProtoOrder : IExtensible, IStampable<DateTime>, ILoggableProtoObject, IProtoObjectWithUtcLastUpdateTimestamp, IProtoMoneyDigits
{
    /// <summary>
    /// Every optional field is stored as a nullable backing value, with null meaning "not set". The
    /// public getters collapse null into a fallback (0, false, "" or a named enum member), so only
    /// the matching ShouldSerialize method can distinguish an unset field from one explicitly set
    /// to that fallback. protobuf-net finds the ShouldSerializeX and ResetX methods by name, so
    /// renaming a property without renaming its pair silently changes what is written.
    /// </summary>
    private IExtension __pbn__extensionData;
    private long? __pbn__ExpirationTimestamp;
    private double? __pbn__ExecutionPrice;
    private long? __pbn__ExecutedVolume;
    private double? __pbn__StopLoss;
    private double? __pbn__TakeProfit;
    private long? __pbn__UtcLastUpdateTimestamp;
    private ProtoBookType? __pbn__BookType;
    private string __pbn__Method;
    private double? __pbn__BaseSlippagePrice;
    private bool? __pbn__ClosingOrder;
    private double? __pbn__LimitPrice;
    private double? __pbn__StopPrice;
    private string __pbn__ClientOrderId;
    private long? __pbn__Commission;
    private string __pbn__ClientToken;
    private ProtoTimeInForce? __pbn__TimeInForce;
    private long? __pbn__PositionId;
    private long? __pbn__RelativeStopLoss;
    private long? __pbn__RelativeTakeProfit;
    private long? __pbn__IntroducingBrokerCommission;
    private long? __pbn__PocketCommission;
    private long? __pbn__PocketMarkup;
    private long? __pbn__FairPerformanceFees;
    private long? __pbn__MirroringCommission;
    private string __pbn__OriginalClientOrderId;
    private bool? __pbn__CheckTolerance;
    private long? __pbn__Login;
    private string __pbn__Name;
    private string __pbn__LastName;
    private bool? __pbn__IsStopOut;
    private bool? __pbn__TrailingStopLoss;
    private long? __pbn__CloseWithPID;
    private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
    private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
    private int? __pbn__SlippageInPoints;
    private long? __pbn__DesiredOpenTimestamp;
    private long? __pbn__OcoOrderId;
    private uint? __pbn__MoneyDigits;

    public ProtoOrder()
    {
        // OrderType is a required field and is always written. The constructor therefore fixes
        // MARKET as its starting value, so a newly built order that is serialized without an
        // explicit type goes out as a market order. protobuf-net may bypass constructors when
        // deserializing, but the wire value then overwrites this one anyway.
        OrderType = ProtoOrderType.MARKET;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        // Hands protobuf-net the storage for fields it does not recognise. Field numbers 5, 7, 8,
        // 15, 17, 19, 27 to 29, 31, 37 and 53 are not declared on this class. Values arriving
        // under those or any other unknown numbers are kept here and written back on
        // re-serialization instead of being dropped. The buffer is created lazily, only when
        // createIfMissing is true.
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    ///     Gets or sets the unique identifier for the order.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"orderId")]
    public long OrderId { get; set; }

    /// <summary>
    ///     Gets or sets the trade-related data associated with this order.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"tradeData")]
    public ProtoTradeData TradeData { get; set; }

    /// <summary>
    ///     Gets or sets the type of the trading order.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"orderType")]
    public ProtoOrderType OrderType { get; set; }

    /// <summary>
    ///     Gets or sets the status of the order.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"orderStatus")]
    public ProtoOrderStatus OrderStatus { get; set; }

    /// <summary>
    ///     Gets or sets the expiration timestamp for the order, represented as
    ///     a Unix timestamp.
    /// </summary>
    [ProtoMember(6, Name = @"expirationTimestamp")]
    public long ExpirationTimestamp
    {
        // An unset expiration reads as 0. Code that treats 0 as "no expiry" works only through
        // this fallback, so ShouldSerializeExpirationTimestamp is the reliable test.
        get => __pbn__ExpirationTimestamp ?? default(global::System.Int64);
        set => __pbn__ExpirationTimestamp = value;
    }

    /// <summary>
    ///     Checks if the ExpirationTimestamp property has been assigned a value.
    /// </summary>
    /// <returns>True if ExpirationTimestamp is not null; otherwise, false.</returns>
    public bool ShouldSerializeExpirationTimestamp()
    {
        return __pbn__ExpirationTimestamp != null;
    }

    /// <summary>
    ///     Resets the ExpirationTimestamp property to its default value, which is null,
    ///     indicating that the expiration timestamp is not set.
    /// </summary>
    public void ResetExpirationTimestamp()
    {
        __pbn__ExpirationTimestamp = null;
    }

    /// <summary>
    ///     Gets or sets the execution price for the order.
    ///     This represents the price at which the order was executed
    ///     in the market.
    /// </summary>
    [ProtoMember(9, Name = @"executionPrice")]
    public double ExecutionPrice
    {
        // Unset reads as 0.0, which is also a representable price. Check
        // ShouldSerializeExecutionPrice before treating 0 as "not executed".
        get => __pbn__ExecutionPrice ?? default(global::System.Double);
        set => __pbn__ExecutionPrice = value;
    }

    /// <summary>
    ///     Checks if the ExecutionPrice property has been assigned a value.
    /// </summary>
    /// <returns>True if ExecutionPrice is not null; otherwise, false.</returns>
    public bool ShouldSerializeExecutionPrice()
    {
        return __pbn__ExecutionPrice != null;
    }

    /// <summary>
    ///     Resets the ExecutionPrice property to its default value, which is null,
    ///     indicating that the execution price is not set.
    /// </summary>
    public void ResetExecutionPrice()
    {
        __pbn__ExecutionPrice = null;
    }

    /// <summary>
    ///     Gets or sets the executed volume for the order.
    ///     This property represents the total volume of the trade that
    ///     has been executed.
    /// </summary>
    [ProtoMember(10, Name = @"executedVolume")]
    public long ExecutedVolume
    {
        // Unset reads as 0. A zero executed volume and an absent one look identical through this
        // getter.
        get => __pbn__ExecutedVolume ?? default(global::System.Int64);
        set => __pbn__ExecutedVolume = value;
    }

    /// <summary>
    ///     Checks if the ExecutedVolume property has been assigned a value.
    /// </summary>
    /// <returns>True if ExecutedVolume is not null; otherwise, false.</returns>
    public bool ShouldSerializeExecutedVolume()
    {
        return __pbn__ExecutedVolume != null;
    }

    /// <summary>
    ///     Resets the ExecutedVolume property to its default value, which is null,
    ///     indicating that the executed volume is not set.
    /// </summary>
    public void ResetExecutedVolume()
    {
        __pbn__ExecutedVolume = null;
    }

    /// <summary>
    ///     Gets or sets the stop loss value for the order.
    ///     This value represents the price at which the order
    ///     will be closed to prevent further losses if the market
    ///     moves against the trade.
    /// </summary>
    [ProtoMember(11, Name = @"stopLoss")]
    public double StopLoss
    {
        // Unset reads as 0.0. Whether a stop loss exists must be decided with
        // ShouldSerializeStopLoss, not by comparing with zero.
        get => __pbn__StopLoss ?? default(global::System.Double);
        set => __pbn__StopLoss = value;
    }

    /// <summary>
    ///     Checks if the StopLoss property has been assigned a value.
    /// </summary>
    /// <returns>True if StopLoss is not null; otherwise, false.</returns>
    public bool ShouldSerializeStopLoss()
    {
        return __pbn__StopLoss != null;
    }

    /// <summary>
    ///     Resets the StopLoss property to its default value, which is null,
    ///     indicating that the stop loss value is not set.
    /// </summary>
    public void ResetStopLoss()
    {
        __pbn__StopLoss = null;
    }

    /// <summary>
    ///     Gets or sets the take profit value for the order.
    ///     This property represents the target price at which the order should close
    ///     to lock in a profit when the market reaches the specified level.
    /// </summary>
    [ProtoMember(12, Name = @"takeProfit")]
    public double TakeProfit
    {
        // Unset reads as 0.0. As with StopLoss, presence is known only from
        // ShouldSerializeTakeProfit.
        get => __pbn__TakeProfit ?? default(global::System.Double);
        set => __pbn__TakeProfit = value;
    }

    /// <summary>
    ///     Checks if the TakeProfit property has been assigned a value.
    /// </summary>
    /// <returns>True if TakeProfit is not null; otherwise, false.</returns>
    public bool ShouldSerializeTakeProfit()
    {
        return __pbn__TakeProfit != null;
    }

    /// <summary>
    ///     Resets the TakeProfit property to its default value, which is null,
    ///     indicating that the take profit value is not set.
    /// </summary>
    public void ResetTakeProfit()
    {
        __pbn__TakeProfit = null;
    }

    /// <summary>
    ///     Gets or sets the last update timestamp, represented as
    ///     the number of milliseconds since the Unix epoch (1970-01-01 00:00:00 UTC).
    /// </summary>
    [ProtoMember(13, Name = @"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp
    {
        // This value also feeds GetCreationStamp. Leaving it unset makes that stamp come from 0
        // milliseconds.
        get => __pbn__UtcLastUpdateTimestamp ?? default(global::System.Int64);
        set => __pbn__UtcLastUpdateTimestamp = value;
    }

    /// <summary>
    ///     Checks if the UtcLastUpdateTimestamp property has been assigned a value.
    /// </summary>
    /// <returns>True if UtcLastUpdateTimestamp is not null; otherwise, false.</returns>
    public bool ShouldSerializeUtcLastUpdateTimestamp()
    {
        return __pbn__UtcLastUpdateTimestamp != null;
    }

    /// <summary>
    ///     Resets the UtcLastUpdateTimestamp property to its default value, which is null,
    ///     indicating that the last update timestamp is not set.
    /// </summary>
    public void ResetUtcLastUpdateTimestamp()
    {
        // After a reset, GetCreationStamp converts 0 instead of the previous time.
        __pbn__UtcLastUpdateTimestamp = null;
    }

    /// <summary>
    ///     Gets or sets the type of the order book.
    ///     Defaults to BOOK_A when not set.
    /// </summary>
    [ProtoMember(14, Name = @"bookType")]
    [DefaultValue(global::Core.Connection.Protobuf.Server.Common.ProtoBookType.BOOK_A)]
    public ProtoBookType BookType
    {
        // Unset reads as BOOK_A, the same value the DefaultValue attribute declares. An explicitly
        // assigned BOOK_A is still written, because the backing field is then non-null and
        // ShouldSerializeBookType returns true.
        get => __pbn__BookType ?? global::Core.Connection.Protobuf.Server.Common.ProtoBookType.BOOK_A;
        set => __pbn__BookType = value;
    }

    /// <summary>
    ///     Checks if the BookType property has been assigned a value.
    /// </summary>
    /// <returns>True if BookType is not null; otherwise, false.</returns>
    public bool ShouldSerializeBookType()
    {
        // This drives both serialization and the log flag. Assigning BOOK_A through the setter
        // makes this true even though the getter returns the same value as when unset.
        return __pbn__BookType != null;
    }

    /// <summary>
    ///     Resets the BookType property to its default value, which is null,
    ///     indicating that the order book type is not set.
    /// </summary>
    public void ResetBookType()
    {
        __pbn__BookType = null;
    }

    /// <summary>
    ///     Gets or sets a string that is used to identify who created the order or what it was created with.
    /// </summary>
    [ProtoMember(16, Name = @"method")]
    [DefaultValue("")]
    public string Method
    {
        // Unset reads as an empty string. Assigning null through the setter clears the backing
        // field, which has the same effect as ResetMethod. The field then stops being serialized,
        // while the getter still returns "".
        get => __pbn__Method ?? "";
        set => __pbn__Method = value;
    }

    /// <summary>
    ///     Checks if the Method property has been assigned a value.
    /// </summary>
    /// <returns>True if Method is not null; otherwise, false.</returns>
    public bool ShouldSerializeMethod()
    {
        return __pbn__Method != null;
    }

    /// <summary>
    ///     Resets the Method property to its default value, which is null,
    ///     indicating that the method is not set.
    /// </summary>
    public void ResetMethod()
    {
        __pbn__Method = null;
    }

    /// <summary>
    ///     Gets or sets the base slippage price.
    /// </summary>
    [ProtoMember(18, Name = @"baseSlippagePrice")]
    public double BaseSlippagePrice
    {
        // Unset reads as 0.0.
        get => __pbn__BaseSlippagePrice ?? default(global::System.Double);
        set => __pbn__BaseSlippagePrice = value;
    }

    /// <summary>
    ///     Checks if the BaseSlippagePrice property has been assigned a value.
    /// </summary>
    /// <returns>True if BaseSlippagePrice is not null; otherwise, false.</returns>
    public bool ShouldSerializeBaseSlippagePrice()
    {
        return __pbn__BaseSlippagePrice != null;
    }

    /// <summary>
    ///     Resets the BaseSlippagePrice property to its default value, which is null,
    ///     indicating that the base slippage price is not set.
    /// </summary>
    public void ResetBaseSlippagePrice()
    {
        __pbn__BaseSlippagePrice = null;
    }

    /// <summary>
    ///     Gets or sets a boolean value indicating whether the order is a closing order.
    /// </summary>
    [ProtoMember(20, Name = @"closingOrder")]
    public bool ClosingOrder
    {
        // Unset reads as false. An explicit false is still serialized, because presence follows
        // the backing field, not the value.
        get => __pbn__ClosingOrder ?? default(global::System.Boolean);
        set => __pbn__ClosingOrder = value;
    }

    /// <summary>
    ///     Checks if the ClosingOrder property has been assigned a value.
    /// </summary>
    /// <returns>True if ClosingOrder is not null; otherwise, false.</returns>
    public bool ShouldSerializeClosingOrder()
    {
        return __pbn__ClosingOrder != null;
    }

    /// <summary>
    ///     Resets the ClosingOrder property to its default value, which is null,
    ///     indicating that the closing order status is not set.
    /// </summary>
    public void ResetClosingOrder()
    {
        __pbn__ClosingOrder = null;
    }

    /// <summary>
    ///     Gets or sets the limit price for the order.
    /// </summary>
    [ProtoMember(21, Name = @"limitPrice")]
    public double LimitPrice
    {
        // Unset reads as 0.0. Presence must come from ShouldSerializeLimitPrice.
        get => __pbn__LimitPrice ?? default(global::System.Double);
        set => __pbn__LimitPrice = value;
    }

    /// <summary>
    ///     Checks if the LimitPrice property has been assigned a value.
    /// </summary>
    /// <returns>True if LimitPrice is not null; otherwise, false.</returns>
    public bool ShouldSerializeLimitPrice()
    {
        return __pbn__LimitPrice != null;
    }

    /// <summary>
    ///     Resets the LimitPrice property to its default value, which is null,
    ///     indicating that the limit price is not set.
    /// </summary>
    public void ResetLimitPrice()
    {
        __pbn__LimitPrice = null;
    }

    /// <summary>
    ///     Gets or sets the stop price for the order.
    ///     This property represents the price at which a stop order will be activated.
    /// </summary>
    [ProtoMember(22, Name = @"stopPrice")]
    public double StopPrice
    {
        // Unset reads as 0.0. Presence must come from ShouldSerializeStopPrice.
        get => __pbn__StopPrice ?? default(global::System.Double);
        set => __pbn__StopPrice = value;
    }

    /// <summary>
    ///     Checks if the StopPrice property has been assigned a value.
    /// </summary>
    /// <returns>True if StopPrice is not null; otherwise, false.</returns>
    public bool ShouldSerializeStopPrice()
    {
        return __pbn__StopPrice != null;
    }

    /// <summary>
    ///     Resets the StopPrice property to its default value, which is null,
    ///     indicating that the stop price is not set.
    /// </summary>
    public void ResetStopPrice()
    {
        __pbn__StopPrice = null;
    }

    /// <summary>
    ///     Gets or sets the client order ID, which is an identifier used by the client system
    ///     to track and manage their internal orders.
    /// </summary>
    [ProtoMember(23, Name = @"clientOrderId")]
    [DefaultValue("")]
    public string ClientOrderId
    {
        // Assigning null is equivalent to ResetClientOrderId. Assigning "" is not: the empty
        // string is then written, because the backing field is non-null.
        get => __pbn__ClientOrderId ?? "";
        set => __pbn__ClientOrderId = value;
    }

    /// <summary>
    ///     Checks if the ClientOrderId property has been assigned a value.
    /// </summary>
    /// <returns>True if ClientOrderId is not null; otherwise, false.</returns>
    public bool ShouldSerializeClientOrderId()
    {
        return __pbn__ClientOrderId != null;
    }

    /// <summary>
    ///     Resets the ClientOrderId property to its default value, which is null,
    ///     indicating that the client order ID is not set.
    /// </summary>
    public void ResetClientOrderId()
    {
        __pbn__ClientOrderId = null;
    }

    /// <summary>
    ///     Gets or sets the total amount of commission for the order.
    /// </summary>
    [ProtoMember(24, Name = @"commission")]
    public long Commission
    {
        // Unset reads as 0. The long type holds the amount as an integer count in the scale given
        // by MoneyDigits, per that property's description.
        get => __pbn__Commission ?? default(global::System.Int64);
        set => __pbn__Commission = value;
    }

    /// <summary>
    ///     Checks if the Commission property has been assigned a value.
    /// </summary>
    /// <returns>True if Commission is not null; otherwise, false.</returns>
    public bool ShouldSerializeCommission()
    {
        return __pbn__Commission != null;
    }

    /// <summary>
    ///     Resets the Commission property to its default value, which is null,
    ///     indicating that the commission amount is not set.
    /// </summary>
    public void ResetCommission()
    {
        __pbn__Commission = null;
    }

    /// <summary>
    ///     Gets or sets the client token.
    /// </summary>
    [ProtoMember(25, Name = @"clientToken")]
    [DefaultValue("")]
    public string ClientToken
    {
        // Same null and empty rules as the other string fields. Null clears the field, while "" is
        // kept and written.
        get => __pbn__ClientToken ?? "";
        set => __pbn__ClientToken = value;
    }

    /// <summary>
    ///     Checks if the ClientToken property has been assigned a value.
    /// </summary>
    /// <returns>True if ClientToken is not null; otherwise, false.</returns>
    public bool ShouldSerializeClientToken()
    {
        return __pbn__ClientToken != null;
    }

    /// <summary>
    ///     Resets the ClientToken property to its default value, which is null,
    ///     indicating that the client token is not set.
    /// </summary>
    public void ResetClientToken()
    {
        __pbn__ClientToken = null;
    }

    /// <summary>
    ///     Gets or sets the time in force policy for the order, which specifies
    ///     how long the order should remain active until it executes or cancels.
    /// </summary>
    [ProtoMember(26, Name = @"timeInForce")]
    [DefaultValue(ProtoTimeInForce.IMMEDIATE_OR_CANCEL)]
    public ProtoTimeInForce TimeInForce
    {
        // Unset reads as IMMEDIATE_OR_CANCEL, which matches the DefaultValue attribute. If that
        // attribute and this fallback ever diverge, readers of the property and the serializer
        // will disagree about what an absent field means.
        get => __pbn__TimeInForce ?? ProtoTimeInForce.IMMEDIATE_OR_CANCEL;
        set => __pbn__TimeInForce = value;
    }

    /// <summary>
    ///     Checks if the TimeInForce property has been assigned a value.
    /// </summary>
    /// <returns>True if TimeInForce is not null; otherwise, false.</returns>
    public bool ShouldSerializeTimeInForce()
    {
        return __pbn__TimeInForce != null;
    }

    /// <summary>
    ///     Resets the TimeInForce property to its default value, which is null,
    ///     indicating that the time in force policy is not set.
    /// </summary>
    public void ResetTimeInForce()
    {
        __pbn__TimeInForce = null;
    }

    /// <summary>
    ///     Gets or sets the position ID associated with the order.
    /// </summary>
    [ProtoMember(30, Name = @"positionId")]
    public long PositionId
    {
        // Unset reads as 0. A zero here therefore does not by itself show that the order has no
        // position.
        get => __pbn__PositionId ?? default(global::System.Int64);
        set => __pbn__PositionId = value;
    }

    /// <summary>
    ///     Checks if the PositionId property has been assigned a value.
    /// </summary>
    /// <returns>True if PositionId is not null; otherwise, false.</returns>
    public bool ShouldSerializePositionId()
    {
        return __pbn__PositionId != null;
    }

    /// <summary>
    ///     Resets the PositionId property to its default value, which is null,
    ///     indicating that the position ID is not set.
    /// </summary>
    public void ResetPositionId()
    {
        __pbn__PositionId = null;
    }

    /// <summary>
    ///     Gets or sets the relative stop loss value.
    /// </summary>
    [ProtoMember(32, Name = @"relativeStopLoss")]
    public long RelativeStopLoss
    {
        // Unset reads as 0. The value is stored as a long, separate from the absolute StopLoss
        // double. Setting one never changes the other.
        get => __pbn__RelativeStopLoss ?? default(global::System.Int64);
        set => __pbn__RelativeStopLoss = value;
    }

    /// <summary>
    ///     Checks if the RelativeStopLoss property has been assigned a value.
    /// </summary>
    /// <returns>True if RelativeStopLoss is not null; otherwise, false.</returns>
    public bool ShouldSerializeRelativeStopLoss()
    {
        return __pbn__RelativeStopLoss != null;
    }

    /// <summary>
    ///     Resets the RelativeStopLoss property to its default value, which is null,
    ///     indicating that the relative stop loss value is not set.
    /// </summary>
    public void ResetRelativeStopLoss()
    {
        __pbn__RelativeStopLoss = null;
    }

    /// <summary>
    ///     Gets or sets the relative take profit value for the order.
    /// </summary>
    [ProtoMember(33, Name = @"relativeTakeProfit")]
    public long RelativeTakeProfit
    {
        // Unset reads as 0. Like RelativeStopLoss, it is independent of the absolute TakeProfit.
        get => __pbn__RelativeTakeProfit ?? default(global::System.Int64);
        set => __pbn__RelativeTakeProfit = value;
    }

    /// <summary>
    ///     Checks if the RelativeTakeProfit property has been assigned a value.
    /// </summary>
    /// <returns>True if RelativeTakeProfit is not null; otherwise, false.</returns>
    public bool ShouldSerializeRelativeTakeProfit()
    {
        return __pbn__RelativeTakeProfit != null;
    }

    /// <summary>
    ///     Resets the RelativeTakeProfit property to its default value, which is null,
    ///     indicating that the relative take profit value is not set.
    /// </summary>
    public void ResetRelativeTakeProfit()
    {
        __pbn__RelativeTakeProfit = null;
    }

    /// <summary>
    ///     Gets or sets the commission for the introducing broker.
    /// </summary>
    [ProtoMember(34, Name = @"introducingBrokerCommission")]
    public long IntroducingBrokerCommission
    {
        // Unset reads as 0. It is an integer amount like Commission.
        get => __pbn__IntroducingBrokerCommission ?? default(global::System.Int64);
        set => __pbn__IntroducingBrokerCommission = value;
    }

    /// <summary>
    ///     Checks if the IntroducingBrokerCommission property has been assigned a value.
    /// </summary>
    /// <returns>True if IntroducingBrokerCommission is not null; otherwise, false.</returns>
    public bool ShouldSerializeIntroducingBrokerCommission()
    {
        return __pbn__IntroducingBrokerCommission != null;
    }

    /// <summary>
    ///     Resets the IntroducingBrokerCommission property to its default value, which is null,
    ///     indicating that the introducing broker commission is not set.
    /// </summary>
    public void ResetIntroducingBrokerCommission()
    {
        __pbn__IntroducingBrokerCommission = null;
    }

    /// <summary>
    ///     Gets or sets the commission amount for the trading pocket.
    /// </summary>
    [ProtoMember(35, Name = @"pocketCommission")]
    public long PocketCommission
    {
        // Unset reads as 0.
        get => __pbn__PocketCommission ?? default(global::System.Int64);
        set => __pbn__PocketCommission = value;
    }

    /// <summary>
    ///     Checks if the PocketCommission property has been assigned a value.
    /// </summary>
    /// <returns>True if PocketCommission is not null; otherwise, false.</returns>
    public bool ShouldSerializePocketCommission()
    {
        return __pbn__PocketCommission != null;
    }

    /// <summary>
    ///     Resets the PocketCommission property to its default value, which is null,
    ///     indicating that the pocket commission amount is not set.
    /// </summary>
    public void ResetPocketCommission()
    {
        __pbn__PocketCommission = null;
    }

    /// <summary>
    ///     Gets or sets the pocket markup amount for the order.
    /// </summary>
    [ProtoMember(36, Name = @"pocketMarkup")]
    public long PocketMarkup
    {
        // Unset reads as 0.
        get => __pbn__PocketMarkup ?? default(global::System.Int64);
        set => __pbn__PocketMarkup = value;
    }

    /// <summary>
    ///     Checks if the PocketMarkup property has been assigned a value.
    /// </summary>
    /// <returns>True if PocketMarkup is not null; otherwise, false.</returns>
    public bool ShouldSerializePocketMarkup()
    {
        return __pbn__PocketMarkup != null;
    }

    /// <summary>
    ///     Resets the PocketMarkup property to its default value, which is null,
    ///     indicating that the pocket markup amount is not set.
    /// </summary>
    public void ResetPocketMarkup()
    {
        __pbn__PocketMarkup = null;
    }

    /// <summary>
    ///     Gets or sets the fair performance fees for the order.
    /// </summary>
    [ProtoMember(38, Name = @"fairPerformanceFees")]
    [Obsolete]
    public long FairPerformanceFees
    {
        // This property is marked Obsolete, but it is still serialized under field 38 and logged
        // by Log. References to it produce compiler warnings.
        get => __pbn__FairPerformanceFees ?? default(global::System.Int64);
        set => __pbn__FairPerformanceFees = value;
    }

    /// <summary>
    ///     Checks if the FairPerformanceFees property has been assigned a value.
    /// </summary>
    /// <returns>True if FairPerformanceFees is not null; otherwise, false.</returns>
    public bool ShouldSerializeFairPerformanceFees()
    {
        return __pbn__FairPerformanceFees != null;
    }

    /// <summary>
    ///     Resets the FairPerformanceFees property to its default value, which is null,
    ///     indicating that the fair performance fees are not set.
    /// </summary>
    public void ResetFairPerformanceFees()
    {
        __pbn__FairPerformanceFees = null;
    }

    /// <summary>
    ///     Gets or sets the mirroring commission for this order.
    /// </summary>
    [ProtoMember(39, Name = @"mirroringCommission")]
    public long MirroringCommission
    {
        // Unset reads as 0.
        get => __pbn__MirroringCommission ?? default(global::System.Int64);
        set => __pbn__MirroringCommission = value;
    }

    /// <summary>
    ///     Checks if the MirroringCommission property has been assigned a value.
    /// </summary>
    /// <returns>True if MirroringCommission is not null; otherwise, false.</returns>
    public bool ShouldSerializeMirroringCommission()
    {
        return __pbn__MirroringCommission != null;
    }

    /// <summary>
    ///     Resets the MirroringCommission property to its default value, which is null,
    ///     indicating that the mirroring commission amount is not set.
    /// </summary>
    public void ResetMirroringCommission()
    {
        __pbn__MirroringCommission = null;
    }

    /// <summary>
    ///     Gets or sets the original client order ID, which is used to identify the initial order
    ///     from which this order was created or linked.
    /// </summary>
    [ProtoMember(40, Name = @"originalClientOrderId")]
    [DefaultValue("")]
    public string OriginalClientOrderId
    {
        // Null clears the field, while an empty string counts as set and is serialized.
        get => __pbn__OriginalClientOrderId ?? "";
        set => __pbn__OriginalClientOrderId = value;
    }

    /// <summary>
    ///     Checks if the OriginalClientOrderId property has been assigned a value.
    /// </summary>
    /// <returns>True if OriginalClientOrderId is not null; otherwise, false.</returns>
    public bool ShouldSerializeOriginalClientOrderId()
    {
        return __pbn__OriginalClientOrderId != null;
    }

    /// <summary>
    ///     Resets the OriginalClientOrderId property to its default value, which is null,
    ///     indicating that the original client order ID is not set.
    /// </summary>
    public void ResetOriginalClientOrderId()
    {
        __pbn__OriginalClientOrderId = null;
    }

    /// <summary>
    ///     Gets or sets a boolean value indicating whether to check the order's tolerance before filling it.
    /// </summary>
    [ProtoMember(41, Name = @"checkTolerance")]
    public bool CheckTolerance
    {
        // Unset reads as false. An explicit false is written and an unset one is not, so the two
        // can differ on the wire.
        get => __pbn__CheckTolerance ?? default(global::System.Boolean);
        set => __pbn__CheckTolerance = value;
    }

    /// <summary>
    ///     Checks if the CheckTolerance property has been assigned a value.
    /// </summary>
    /// <returns>True if CheckTolerance is not null; otherwise, false.</returns>
    public bool ShouldSerializeCheckTolerance()
    {
        return __pbn__CheckTolerance != null;
    }

    /// <summary>
    ///     Resets the CheckTolerance property to its default value, which is null,
    ///     indicating that the check tolerance status is not set.
    /// </summary>
    public void ResetCheckTolerance()
    {
        __pbn__CheckTolerance = null;
    }

    /// <summary>
    ///     Gets or sets the login identifier for the trader associated with the order.
    /// </summary>
    [ProtoMember(42, Name = @"login")]
    public long Login
    {
        // Unset reads as 0.
        get => __pbn__Login ?? default(global::System.Int64);
        set => __pbn__Login = value;
    }

    /// <summary>
    ///     Checks if the Login property has been assigned a value.
    /// </summary>
    /// <returns>True if Login is not null; otherwise, false.</returns>
    public bool ShouldSerializeLogin()
    {
        return __pbn__Login != null;
    }

    /// <summary>
    ///     Resets the Login property to its default value, which is null,
    ///     indicating that the login is not set.
    /// </summary>
    public void ResetLogin()
    {
        __pbn__Login = null;
    }

    /// <summary>
    ///     Gets or sets the name of the user associated with the order.
    /// </summary>
    [ProtoMember(43, Name = @"name")]
    [DefaultValue("")]
    public string Name
    {
        // Null clears the field. The getter never returns null, so callers do not need a null
        // check, but they also cannot see whether a value was supplied.
        get => __pbn__Name ?? "";
        set => __pbn__Name = value;
    }

    /// <summary>
    ///     Checks if the Name property has been assigned a value.
    /// </summary>
    /// <returns>True if Name is not null; otherwise, false.</returns>
    public bool ShouldSerializeName()
    {
        return __pbn__Name != null;
    }

    /// <summary>
    ///     Resets the Name property to its default value, which is null,
    ///     indicating that the name is not set.
    /// </summary>
    public void ResetName()
    {
        __pbn__Name = null;
    }

    /// <summary>
    ///     Gets or sets the last name for the order.
    ///     This property represents the last name associated
    ///     with the trader or the entity submitting the order.
    /// </summary>
    [ProtoMember(44, Name = @"lastName")]
    [DefaultValue("")]
    public string LastName
    {
        // Null clears the field. Otherwise it is handled like Name.
        get => __pbn__LastName ?? "";
        set => __pbn__LastName = value;
    }

    /// <summary>
    ///     Checks if the LastName property has been assigned a value.
    /// </summary>
    /// <returns>True if LastName is not null; otherwise, false.</returns>
    public bool ShouldSerializeLastName()
    {
        return __pbn__LastName != null;
    }

    /// <summary>
    ///     Resets the LastName property to its default value, which is null,
    ///     indicating that the last name is not set.
    /// </summary>
    public void ResetLastName()
    {
        __pbn__LastName = null;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the stop out was invoked
    /// </summary>
    [ProtoMember(45, Name = @"isStopOut")]
    public bool IsStopOut
    {
        // Unset reads as false.
        get => __pbn__IsStopOut ?? default(global::System.Boolean);
        set => __pbn__IsStopOut = value;
    }

    /// <summary>
    ///     Checks if the IsStopOut property has been assigned a value.
    /// </summary>
    /// <returns>True if IsStopOut is not null; otherwise, false.</returns>
    public bool ShouldSerializeIsStopOut()
    {
        return __pbn__IsStopOut != null;
    }

    /// <summary>
    ///     Resets the IsStopOut property to its default value, which is null,
    ///     indicating that the stop out status is not set.
    /// </summary>
    public void ResetIsStopOut()
    {
        __pbn__IsStopOut = null;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the order has a trailing stop loss setting.
    /// </summary>
    [ProtoMember(46, Name = @"trailingStopLoss")]
    public bool TrailingStopLoss
    {
        // Unset reads as false.
        get => __pbn__TrailingStopLoss ?? default(global::System.Boolean);
        set => __pbn__TrailingStopLoss = value;
    }

    /// <summary>
    ///     Checks if the TrailingStopLoss property has been assigned a value.
    /// </summary>
    /// <returns>True if TrailingStopLoss is not null; otherwise, false.</returns>
    public bool ShouldSerializeTrailingStopLoss()
    {
        return __pbn__TrailingStopLoss != null;
    }

    /// <summary>
    ///     Resets the TrailingStopLoss property to its default value, which is null,
    ///     indicating that the trailing stop loss status is not set.
    /// </summary>
    public void ResetTrailingStopLoss()
    {
        __pbn__TrailingStopLoss = null;
    }

    /// <summary>
    ///     Gets or sets the positionId of the opposite position if this order is a close-by position order.
    /// </summary>
    [ProtoMember(47, Name = @"closeWithPID")]
    public long CloseWithPID
    {
        // Unset reads as 0. A zero here is indistinguishable from an absent position id unless
        // ShouldSerializeCloseWithPID is checked.
        get => __pbn__CloseWithPID ?? default(global::System.Int64);
        set => __pbn__CloseWithPID = value;
    }

    /// <summary>
    ///     Checks if the CloseWithPID property has been assigned a value.
    /// </summary>
    /// <returns>True if CloseWithPID is not null; otherwise, false.</returns>
    public bool ShouldSerializeCloseWithPID()
    {
        return __pbn__CloseWithPID != null;
    }

    /// <summary>
    ///     Resets the CloseWithPID property to its default value, which is null,
    ///     indicating that the close with position ID is not set.
    /// </summary>
    public void ResetCloseWithPID()
    {
        __pbn__CloseWithPID = null;
    }

    /// <summary>
    ///     Gets or sets the method for triggering the stop order.
    ///     Defaults to TRADE when not set.
    /// </summary>
    [ProtoMember(48, Name = @"stopTriggerMethod")]
    [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
    public ProtoOrderTriggerMethod StopTriggerMethod
    {
        // Unset reads as TRADE, matching DefaultValue. Only ShouldSerializeStopTriggerMethod shows
        // whether TRADE was chosen or merely defaulted.
        get => __pbn__StopTriggerMethod ?? global::Core.Connection.Protobuf.Server.Common.ProtoOrderTriggerMethod.TRADE;
        set => __pbn__StopTriggerMethod = value;
    }

    /// <summary>
    ///     Checks if the StopTriggerMethod property has been assigned a value.
    /// </summary>
    /// <returns>True if StopTriggerMethod is not null; otherwise, false.</returns>
    public bool ShouldSerializeStopTriggerMethod()
    {
        return __pbn__StopTriggerMethod != null;
    }

    /// <summary>
    ///     Resets the StopTriggerMethod property to its default value, which is null,
    ///     indicating that the stop trigger method is not set.
    /// </summary>
    public void ResetStopTriggerMethod()
    {
        __pbn__StopTriggerMethod = null;
    }

    /// <summary>
    ///     Represents the method used to trigger a stop-loss order.
    ///     Defaults to TRADE when not set.
    /// </summary>
    [ProtoMember(49, Name = @"stopLossTriggerMethod")]
    [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
    public ProtoOrderTriggerMethod StopLossTriggerMethod
    {
        // Unset reads as TRADE, independently of StopTriggerMethod. Setting one trigger method
        // never affects the other.
        get => __pbn__StopLossTriggerMethod ?? global::Core.Connection.Protobuf.Server.Common.ProtoOrderTriggerMethod.TRADE;
        set => __pbn__StopLossTriggerMethod = value;
    }

    /// <summary>
    ///     Checks if the StopLossTriggerMethod property has been assigned a value.
    /// </summary>
    /// <returns>True if StopLossTriggerMethod is not null; otherwise, false.</returns>
    public bool ShouldSerializeStopLossTriggerMethod()
    {
        return __pbn__StopLossTriggerMethod != null;
    }

    /// <summary>
    ///     Resets the StopLossTriggerMethod property to its default value, which is null,
    ///     indicating that the stop loss trigger method is not set.
    /// </summary>
    public void ResetStopLossTriggerMethod()
    {
        __pbn__StopLossTriggerMethod = null;
    }

    /// <summary>
    ///     Indicates the maximum tolerable slippage of the order execution price in points.
    /// </summary>
    [ProtoMember(50, Name = @"slippageInPoints")]
    public int SlippageInPoints
    {
        // Unset reads as 0. The value is a signed int, so negative values are accepted here as
        // written.
        get => __pbn__SlippageInPoints ?? default(global::System.Int32);
        set => __pbn__SlippageInPoints = value;
    }

    /// <summary>
    ///     Checks if the SlippageInPoints property has been assigned a value.
    /// </summary>
    /// <returns>True if SlippageInPoints is not null; otherwise, false.</returns>
    public bool ShouldSerializeSlippageInPoints()
    {
        return __pbn__SlippageInPoints != null;
    }

    /// <summary>
    ///     Resets the SlippageInPoints property to its default value, which is null,
    ///     indicating that the slippage in points is not set.
    /// </summary>
    public void ResetSlippageInPoints()
    {
        __pbn__SlippageInPoints = null;
    }

    /// <summary>
    ///     Gets or sets the desired open timestamp represented as
    ///     a Unix timestamp.
    /// </summary>
    [ProtoMember(51, Name = @"desiredOpenTimestamp")]
    public long DesiredOpenTimestamp
    {
        // Unset reads as 0. Presence must come from ShouldSerializeDesiredOpenTimestamp.
        get => __pbn__DesiredOpenTimestamp ?? default(global::System.Int64);
        set => __pbn__DesiredOpenTimestamp = value;
    }

    /// <summary>
    ///     Checks if the DesiredOpenTimestamp property has been assigned a value.
    /// </summary>
    /// <returns>True if DesiredOpenTimestamp is not null; otherwise, false.</returns>
    public bool ShouldSerializeDesiredOpenTimestamp()
    {
        return __pbn__DesiredOpenTimestamp != null;
    }

    /// <summary>
    ///     Resets the DesiredOpenTimestamp property to its default value, which is null,
    ///     indicating that the desired open timestamp is not set.
    /// </summary>
    public void ResetDesiredOpenTimestamp()
    {
        __pbn__DesiredOpenTimestamp = null;
    }

    /// <summary>
    ///     Gets or sets the OCO (One Cancels the Other) order ID for the order.
    /// </summary>
    [ProtoMember(52, Name = @"ocoOrderId")]
    public long OcoOrderId
    {
        // Unset reads as 0.
        get => __pbn__OcoOrderId ?? default(global::System.Int64);
        set => __pbn__OcoOrderId = value;
    }

    /// <summary>
    ///     Checks if the OcoOrderId property has been assigned a value.
    /// </summary>
    /// <returns>True if OcoOrderId is not null; otherwise, false.</returns>
    public bool ShouldSerializeOcoOrderId()
    {
        return __pbn__OcoOrderId != null;
    }

    /// <summary>
    ///     Resets the OcoOrderId property to its default value, which is null,
    ///     indicating that the OCO order ID is not set.
    /// </summary>
    public void ResetOcoOrderId()
    {
        __pbn__OcoOrderId = null;
    }

    /// <summary>
    ///     Gets or sets the money digits value for this order, the number of
    ///     decimal places applicable to monetary values associated with this order.
    /// </summary>
    [ProtoMember(54, Name = @"moneyDigits")]
    public uint MoneyDigits
    {
        // Unset reads as 0, meaning no decimal places under the description above. If the integer
        // money fields are scaled by this count, a Commission of 1234 means 12.34 with MoneyDigits
        // 2, but 1234 when MoneyDigits is unset. The getter also satisfies IProtoMoneyDigits.
        get => __pbn__MoneyDigits ?? default(global::System.UInt32);
        set => __pbn__MoneyDigits = value;
    }

    /// <summary>
    ///     Checks if the MoneyDigits property has been assigned a value.
    /// </summary>
    /// <returns>True if MoneyDigits is not null; otherwise, false.</returns>
    public bool ShouldSerializeMoneyDigits()
    {
        // Presence of the scale must be checked here. The getter's fallback of 0 cannot show it.
        return __pbn__MoneyDigits != null;
    }

    /// <summary>
    ///     Resets the MoneyDigits property to its default value, which is null,
    ///     indicating that the money digits are not set.
    /// </summary>
    public void ResetMoneyDigits()
    {
        __pbn__MoneyDigits = null;
    }

    /// <summary>
    /// Writes every field to the log builder. Each optional field is paired with its
    /// ShouldSerialize flag, so the builder receives both the getter's fallback value and whether
    /// the field was actually set. The four required fields (OrderId, OrderStatus, OrderType,
    /// TradeData) are passed without a flag because they are always present on the wire.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        // The three Unix-time fields go through TimestampProperty rather than Property so they are
        // logged as times, not raw numbers. A new timestamp field should follow the same route.
        // FairPerformanceFees is read here even though it carries the Obsolete attribute, so
        // removing that property also means removing its entry in this chain. Any new field needs
        // its own entry, or it will be missing from logs.
        protoLogger
            .Property(BaseSlippagePrice, ShouldSerializeBaseSlippagePrice(), nameof(BaseSlippagePrice))
            .Property(BookType, ShouldSerializeBookType(), nameof(BookType))
            .Property(CheckTolerance, ShouldSerializeCheckTolerance(), nameof(CheckTolerance))
            .Property(ClientOrderId, ShouldSerializeClientOrderId(), nameof(ClientOrderId))
            .Property(ClientToken, ShouldSerializeClientToken(), nameof(ClientToken))
            .Property(CloseWithPID, ShouldSerializeCloseWithPID(), nameof(CloseWithPID))
            .Property(ClosingOrder, ShouldSerializeClosingOrder(), nameof(ClosingOrder))
            .Property(Commission, ShouldSerializeCommission(), nameof(Commission))
            .Property(ExecutedVolume, ShouldSerializeExecutedVolume(), nameof(ExecutedVolume))
            .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
            .TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
            .Property(IntroducingBrokerCommission, ShouldSerializeIntroducingBrokerCommission(), nameof(IntroducingBrokerCommission))
            .Property(IsStopOut, ShouldSerializeIsStopOut(), nameof(IsStopOut))
            .Property(LastName, ShouldSerializeLastName(), nameof(LastName))
            .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
            .Property(Login, ShouldSerializeLogin(), nameof(Login))
            .Property(Method, ShouldSerializeMethod(), nameof(Method))
            .Property(MirroringCommission, ShouldSerializeMirroringCommission(), nameof(MirroringCommission))
            .Property(Name, ShouldSerializeName(), nameof(Name))
            .Property(OrderId, nameof(OrderId))
            .Property(OrderStatus, nameof(OrderStatus))
            .Property(OrderType, nameof(OrderType))
            .Property(OriginalClientOrderId, ShouldSerializeOriginalClientOrderId(), nameof(OriginalClientOrderId))
            .Property(PocketCommission, ShouldSerializePocketCommission(), nameof(PocketCommission))
            .Property(PocketMarkup, ShouldSerializePocketMarkup(), nameof(PocketMarkup))
            .Property(PositionId, ShouldSerializePositionId(), nameof(PositionId))
            .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
            .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
            .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints))
            .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
            .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
            .Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
            .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
            .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
            .Property(TimeInForce, ShouldSerializeTimeInForce(), nameof(TimeInForce))
            .Property(TradeData, nameof(TradeData))
            .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
            .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp))
            .TimestampProperty(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
            .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
            .Property(FairPerformanceFees, ShouldSerializeFairPerformanceFees(), nameof(FairPerformanceFees))
            .Property(OcoOrderId, ShouldSerializeOcoOrderId(), nameof(OcoOrderId));
    }

    /// <summary>
    /// Satisfies IStampable&lt;DateTime&gt; by converting the last update time in milliseconds. Any
    /// change to the unit of UtcLastUpdateTimestamp must be matched in this conversion.
    /// </summary>
    public DateTime GetCreationStamp()
    {
        // The stamp is read from UtcLastUpdateTimestamp, not from any creation field. When that
        // timestamp was never set, the getter yields 0, so the conversion receives zero
        // milliseconds rather than failing or returning null. Callers cannot tell "never stamped"
        // from a real zero here and must check ShouldSerializeUtcLastUpdateTimestamp first if that
        // matters. The value is milliseconds, so 1500 becomes one and a half seconds past the
        // helper's zero point.
        return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(UtcLastUpdateTimestamp);
    }
}
