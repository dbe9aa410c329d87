/*
 * Response message for a collateral report, serialized with protobuf-net. It carries three
 * repeated fields (fee records, providers and followers) plus an optional HasMore flag. The lists
 * are get-only and start empty, so they are never null and protobuf-net fills them by adding items
 * on read. Callers add to these lists rather than replacing them. HasMore uses the same nullable
 * backing pattern as the payload type and reads false when unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMCollateralReportRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Numbering starts at 2 because field 1 is the payload type declared further down. Declaration
    /// order does not matter to protobuf-net; only the field numbers do.
    /// </summary>
    [ProtoMember(2, Name = "feeRecord")]
    public List<ProtoJMFeeRecord> FeeRecord { get; } = new List<ProtoJMFeeRecord>();

    [ProtoMember(3, Name = "provider")]
    public List<ProtoJMReportingProvider> Provider { get; } = new List<ProtoJMReportingProvider>();

    [ProtoMember(4, Name = "follower")]
    public List<ProtoJMReportingFollower> Follower { get; } = new List<ProtoJMReportingFollower>();

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_COLLATERAL_REPORT_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_COLLATERAL_REPORT_RES : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    private bool? __pbn__HasMore;

    [ProtoMember(5, Name = "hasMore")]
    public bool HasMore
    {
      get
      {
        bool? hasMore = this.__pbn__HasMore;
        // Unset and an explicit false read the same, and ShouldSerializeHasMore shows whether the
        // sender actually wrote the flag.
        return !hasMore.HasValue ? false : hasMore.GetValueOrDefault();
      }
      set => this.__pbn__HasMore = new bool?(value);
    }

    public bool ShouldSerializeHasMore() => this.__pbn__HasMore.HasValue;

    public void ResetHasMore() => this.__pbn__HasMore = new bool?();

    /// <summary>
    /// The lists are logged with ListPropertyOptions.NONE, and entries go in name order (FeeRecord,
    /// Follower, HasMore, Provider) rather than by field number.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder.ListProperty<ProtoJMFeeRecord>((IList<ProtoJMFeeRecord>) this.FeeRecord, "FeeRecord", ListPropertyOptions.NONE).ListProperty<ProtoJMReportingFollower>((IList<ProtoJMReportingFollower>) this.Follower, "Follower", ListPropertyOptions.NONE).Property<bool>(this.HasMore, this.ShouldSerializeHasMore(), "HasMore").ListProperty<ProtoJMReportingProvider>((IList<ProtoJMReportingProvider>) this.Provider, "Provider", ListPropertyOptions.NONE);

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
