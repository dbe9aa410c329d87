/*
 * Describes price-alert notification parameters as a protobuf message: a required symbol, quote
 * type, condition and price, then an optional message and show-alert flag. The enum fields start
 * at BID and PRICE_CONDITION_GREATER_OR_EQUAL, so the required members always have a value to
 * write. The optional members keep null in their backing fields to mean absent, and Log reports
 * every member.
 */
using System.ComponentModel;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHNotificationPriceAlertParams : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"symbolName")]
    public string SymbolName { get; set; }

    private ProtoQuoteType _QuoteType = ProtoQuoteType.BID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"quoteType")]
    public ProtoQuoteType QuoteType
    {
      get { return _QuoteType; }
      set { _QuoteType = value; }
    }

    private ProtoCHPriceAlertConditionType _Condition = ProtoCHPriceAlertConditionType.PRICE_CONDITION_GREATER_OR_EQUAL;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"condition")]
    public ProtoCHPriceAlertConditionType Condition
    {
      get { return _Condition; }
      set { _Condition = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"price")]
    public double Price { get; set; }

    /// <summary>
    /// Null means absent: the getter yields "" and nothing is written. Setting "" explicitly makes
    /// ShouldSerializeAlertMessage() true, and an empty string is written for field 5.
    /// </summary>
    private string __pbn__AlertMessage;
    [global::ProtoBuf.ProtoMember(5, Name = @"alertMessage")]
    [global::System.ComponentModel.DefaultValue("")]
    public string AlertMessage
    {
      get { return __pbn__AlertMessage ?? ""; }
      set { __pbn__AlertMessage = value; }
    }
    public bool ShouldSerializeAlertMessage() => __pbn__AlertMessage != null;
    public void ResetAlertMessage() => __pbn__AlertMessage = null;

    /// <summary>
    /// Uses the same absent-versus-false tracking as AlertMessage, for field 6; the getter turns
    /// null into false.
    /// </summary>
    private bool? __pbn__ShowAlert;
    [global::ProtoBuf.ProtoMember(6, Name = @"showAlert")]
    public bool ShowAlert
    {
      get { return __pbn__ShowAlert.GetValueOrDefault(); }
      set { __pbn__ShowAlert = value; }
    }
    public bool ShouldSerializeShowAlert() => __pbn__ShowAlert != null;
    public void ResetShowAlert() => __pbn__ShowAlert = null;

    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Only AlertMessage passes its presence flag here; the other members are logged by value
    /// alone.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(SymbolName, nameof(SymbolName))
            .Property(QuoteType, nameof(QuoteType))
            .Property(Condition, nameof(Condition))
            .Property(Price, nameof(Price))
            .Property(AlertMessage, ShouldSerializeAlertMessage(), nameof(AlertMessage))
            .Property(ShowAlert, nameof(ShowAlert));
    }
  }
}
