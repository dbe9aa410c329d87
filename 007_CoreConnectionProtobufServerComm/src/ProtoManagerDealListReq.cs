/*
 * Defines a protobuf-net request for deals over a timestamp range, optionally narrowed to one
 * trader, with a row limit and three boolean filters. Only the two timestamps are required. Every
 * other field keeps a nullable backing value: its ShouldSerialize method decides whether it is
 * written, and its Reset method returns it to unset. The class implements
 * IProtoPerTraderListRequest and IProtoHistoryListReq, and Log reports each optional field with
 * its set flag.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoManagerDealListReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoPerTraderListRequest, IProtoHistoryListReq
  {
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private ProtoCSPayloadType? __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_DEAL_LIST_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// TraderId is optional here, unlike the required traderId of the CMirror request. Unset, it
    /// reads 0 and field 2 is skipped, so only ShouldSerializeTraderId tells "no trader" apart from
    /// trader 0.
    /// </summary>
    private long? __pbn__TraderId;
    [global::ProtoBuf.ProtoMember(2, Name = @"traderId")]
    public long TraderId
    {
      get { return __pbn__TraderId ?? default(long); }
      set { __pbn__TraderId = value; }
    }
    public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
    public void ResetTraderId() => __pbn__TraderId = null;

    /// <summary>
    /// Fields 3 and 4 are the only required members, and they are written on every serialization, 0
    /// included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
    public long FromTimestamp { get; set; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"toTimestamp")]
    public long ToTimestamp { get; set; }

    /// <summary>
    /// This field has no DefaultValue, yet the getter still returns 0 when unset. For example,
    /// after ResetMaxRows, MaxRows reads 0 while ShouldSerializeMaxRows is false, so field 5 is
    /// omitted.
    /// </summary>
    private int? __pbn__MaxRows;
    [global::ProtoBuf.ProtoMember(5, Name = @"maxRows")]
    public int MaxRows
    {
      get { return __pbn__MaxRows ?? default(int); }
      set { __pbn__MaxRows = value; }
    }
    public bool ShouldSerializeMaxRows() => __pbn__MaxRows != null;
    public void ResetMaxRows() => __pbn__MaxRows = null;

    /// <summary>
    /// The three flags read false when unset. Setting one to false explicitly still makes its
    /// ShouldSerialize return true, so field 6, 7 or 8 is sent carrying false.
    /// </summary>
    private bool? __pbn__ClosingDealsOnly;
    [global::ProtoBuf.ProtoMember(6, Name = @"closingDealsOnly")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ClosingDealsOnly
    {
      get { return __pbn__ClosingDealsOnly ?? default(bool); }
      set { __pbn__ClosingDealsOnly = value; }
    }
    public bool ShouldSerializeClosingDealsOnly() => __pbn__ClosingDealsOnly != null;
    public void ResetClosingDealsOnly() => __pbn__ClosingDealsOnly = null;

    private bool? __pbn__IncludeAdditionalVolumes;
    [global::ProtoBuf.ProtoMember(7, Name = @"includeAdditionalVolumes")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IncludeAdditionalVolumes
    {
      get { return __pbn__IncludeAdditionalVolumes ?? default(bool); }
      set { __pbn__IncludeAdditionalVolumes = value; }
    }
    public bool ShouldSerializeIncludeAdditionalVolumes() => __pbn__IncludeAdditionalVolumes != null;
    public void ResetIncludeAdditionalVolumes() => __pbn__IncludeAdditionalVolumes = null;

    private bool? __pbn__WithFilledVolumeOnly;
    [global::ProtoBuf.ProtoMember(8, Name = @"withFilledVolumeOnly")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool WithFilledVolumeOnly
    {
      get { return __pbn__WithFilledVolumeOnly ?? default(bool); }
      set { __pbn__WithFilledVolumeOnly = value; }
    }
    public bool ShouldSerializeWithFilledVolumeOnly() => __pbn__WithFilledVolumeOnly != null;
    public void ResetWithFilledVolumeOnly() => __pbn__WithFilledVolumeOnly = null;

    public void Log(IProtoLogBuilder builder)
    {
        // Entries follow alphabetical order of name, and each optional field passes its
        // ShouldSerialize result, so the builder receives whether it was set.
        builder
            .Property(ClosingDealsOnly, ShouldSerializeClosingDealsOnly(), nameof(ClosingDealsOnly))
            .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
            .Property(IncludeAdditionalVolumes, ShouldSerializeIncludeAdditionalVolumes(), nameof(IncludeAdditionalVolumes))
            .Property(MaxRows, ShouldSerializeMaxRows(), nameof(MaxRows))
            .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
            .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId))
            .Property(WithFilledVolumeOnly, ShouldSerializeWithFilledVolumeOnly(), nameof(WithFilledVolumeOnly));
    }

    /// <summary>
    /// This reads through the enum getter, so the default request tag is returned when field 1 is
    /// absent.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
  }
}
