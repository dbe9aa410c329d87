/*
 * Describes the trade part of a position as a protobuf-net contract: symbol, volume and side, plus
 * optional trader, timing, text and sizing fields and a list of additional channels. Optional
 * scalars and strings use nullable or null-able backing fields with ShouldSerialize and Reset
 * methods, so presence is tracked separately from the value returned. Strings read as an empty
 * string when unset. Log writes all members to a log builder, and ProtoPosition reads
 * OpenTimestamp from here for its creation stamp.
 */
namespace Core.Connection.Protobuf.Server.Common {
  using global::ProtoBuf;
  using System.Collections.Generic;
  
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTradeData : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject {
    /// <summary>
    /// Holds unrecognised fields read by protobuf-net so they are written back out. It is only
    /// allocated when GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"volume")]
    public long Volume { get; set; }
    /// <summary>
    /// Initialized so a new object starts as BUY instead of the enum's zero value. Being required,
    /// it is always written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"tradeSide")]
    public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;


    private long? __pbn__TraderId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"traderId")]
    public long TraderId
    {
      get { return __pbn__TraderId ?? default; }
      set { __pbn__TraderId = value; }
    }
    public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
    public void ResetTraderId() => __pbn__TraderId = null;

    /// <summary>
    /// Milliseconds value that ProtoPosition.GetCreationStamp converts. An unset value reads as 0
    /// and that is what gets converted.
    /// </summary>
    private long? __pbn__OpenTimestamp;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"openTimestamp")]
    public long OpenTimestamp
    {
      get { return __pbn__OpenTimestamp ?? default; }
      set { __pbn__OpenTimestamp = value; }
    }
    public bool ShouldSerializeOpenTimestamp() => __pbn__OpenTimestamp != null;
    public void ResetOpenTimestamp() => __pbn__OpenTimestamp = null;

    private long? __pbn__CloseTimestamp;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"closeTimestamp")]
    public long CloseTimestamp
    {
      get { return __pbn__CloseTimestamp ?? default; }
      set { __pbn__CloseTimestamp = value; }
    }
    public bool ShouldSerializeCloseTimestamp() => __pbn__CloseTimestamp != null;
    public void ResetCloseTimestamp() => __pbn__CloseTimestamp = null;
        
    /// <summary>
    /// A null backing field means absent, and the getter turns it into "". Example: Label = ""
    /// makes ShouldSerializeLabel true and writes an empty string for field 12, while Label = null
    /// or ResetLabel leaves it unset and unwritten.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"label")]
    public string Label
    {
      get => __pbn__Label ?? "";
      set => __pbn__Label = value;
    }
    public bool ShouldSerializeLabel() => __pbn__Label != null;
    public void ResetLabel() => __pbn__Label = null;
    private string __pbn__Label;

    /// <summary>
    /// Follows the same rules as Label: "" is returned when unset, but only a non-null assignment
    /// marks the field present.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"comment")]
    public string Comment
    {
      get => __pbn__Comment ?? "";
      set => __pbn__Comment = value;
    }
    public bool ShouldSerializeComment() => __pbn__Comment != null;
    public void ResetComment() => __pbn__Comment = null;
    private string __pbn__Comment;

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"channel")]
    public string Channel
    {
      get => __pbn__Channel ?? "";
      set => __pbn__Channel = value;
    }
    public bool ShouldSerializeChannel() => __pbn__Channel != null;
    public void ResetChannel() => __pbn__Channel = null;
    private string __pbn__Channel;
    
    /// <summary>
    /// The backing field is declared before its property here, while Label, Comment and Channel
    /// declare theirs afterwards. Placement has no effect on behaviour.
    /// </summary>
    private string __pbn__MeasurementUnits;
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"measurementUnits")]
    public string MeasurementUnits
    {
      get => __pbn__MeasurementUnits ?? "";
      set => __pbn__MeasurementUnits = value;
    }
    public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
    public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;

    private long? __pbn__LotSize;

    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"lotSize")]
    public long LotSize
    {
      get { return __pbn__LotSize ?? default; }
      set { __pbn__LotSize = value; }
    }
    public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
    public void ResetLotSize() => __pbn__LotSize = null;

    private bool? __pbn__SpreadBetting;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"spreadBetting")]
    public bool SpreadBetting
    {
      get { return __pbn__SpreadBetting ?? default; }
      set { __pbn__SpreadBetting = value; }
    }
    public bool ShouldSerializeSpreadBetting() => __pbn__SpreadBetting != null;
    public void ResetSpreadBetting() => __pbn__SpreadBetting = null;

    private long? __pbn__Stake;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"stake")]
    public long Stake
    {
      get { return __pbn__Stake ?? default; }
      set { __pbn__Stake = value; }
    }
    public bool ShouldSerializeStake() => __pbn__Stake != null;
    public void ResetStake() => __pbn__Stake = null;

    /// <summary>
    /// Like the other optional doubles, 0.0 is returned when absent, so ShouldSerializeDesiredVWAP
    /// is the only way to tell a missing value from a zero one.
    /// </summary>
    private double? __pbn__DesiredVWAP;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"desiredVWAP")]
    public double DesiredVWAP
    {
      get { return __pbn__DesiredVWAP ?? default; }
      set { __pbn__DesiredVWAP = value; }
    }
    public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
    public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;

    private bool? __pbn__GuaranteedStopLoss;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"guaranteedStopLoss")]
    public bool GuaranteedStopLoss
    {
      get { return __pbn__GuaranteedStopLoss ?? default; }
      set { __pbn__GuaranteedStopLoss = value; }
    }
    public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
    public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        
    /// <summary>
    /// The list is created once and never replaced, so it is never null. With no setter,
    /// protobuf-net adds decoded items to this same instance during deserialization.
    /// </summary>
    private readonly List<ProtoAdditionalChannel> _additionalChannelProtoList = new List<ProtoAdditionalChannel>();
    
    /// <summary>
    /// Repeated field with no presence methods: an empty list writes nothing, and each element is
    /// written as its own field 21 entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name = @"additionalChannel")]
    public List<ProtoAdditionalChannel> AdditionalChannel => _additionalChannelProtoList;

    /// <summary>
    /// Reports members in alphabetical order. Optional members carry their ShouldSerialize flag,
    /// the two timestamps go through TimestampProperty, and the list goes through ListProperty.
    /// Required members are passed without a presence flag.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
           builder
                .ListProperty(AdditionalChannel, nameof(AdditionalChannel))
                .Property(Channel, ShouldSerializeChannel(),nameof(Channel))
                .TimestampProperty(CloseTimestamp, ShouldSerializeCloseTimestamp(),nameof(CloseTimestamp))
                .Property(Comment, ShouldSerializeComment(),nameof(Comment))
                .Property(DesiredVWAP, ShouldSerializeDesiredVWAP(),nameof(DesiredVWAP))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(),nameof(GuaranteedStopLoss))
                .Property(Label, ShouldSerializeLabel(),nameof(Label))
                .Property(LotSize, ShouldSerializeLotSize(),nameof(LotSize))
                .Property(MeasurementUnits, ShouldSerializeMeasurementUnits(),nameof(MeasurementUnits))
                .TimestampProperty(OpenTimestamp, ShouldSerializeOpenTimestamp(),nameof(OpenTimestamp))
                .Property(SpreadBetting, ShouldSerializeSpreadBetting(),nameof(SpreadBetting))
                .Property(Stake, ShouldSerializeStake(),nameof(Stake))
                .Property(SymbolId, nameof(SymbolId))
                .Property(TraderId, ShouldSerializeTraderId(),nameof(TraderId))
                .Property(TradeSide, nameof(TradeSide))
                .Property(Volume, nameof(Volume));
        
    }
  }
}
