/*
 * Carries the reply that lists IbCtid referral records as repeated field 2, beside the optional
 * payload type. That payload type falls back to CH_GET_IB_CTID_REFERRAL_LIST_RES. Log hands the
 * whole list to the builder's list formatter.
 */
#nullable disable
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetIbCtidReferralListRes : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_IB_CTID_REFERRAL_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_IB_CTID_REFERRAL_LIST_RES;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    public void Log(IProtoLogBuilder builder) => builder.ListProperty<ProtoCHIbCtidReferral>((IList<ProtoCHIbCtidReferral>) this.Referral, nameof (Referral), (ListPropertyOptions) 0);

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// Get-only and created with the instance, so Referral is never null. protobuf-net appends
    /// decoded items to this list, and an empty list writes nothing for field 2.
    /// </summary>
    [ProtoMember(2, Name = "referral")]
    public List<ProtoCHIbCtidReferral> Referral { get; } = new List<ProtoCHIbCtidReferral>();
  }
}
