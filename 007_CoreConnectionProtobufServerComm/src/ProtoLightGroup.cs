/*
 * Holds a group's settings as a protobuf-net message: a required id and enabled flag, and many
 * optional flags, numbers and strings. Each optional member has a nullable backing field, a getter
 * that falls back to the type default, a ShouldSerialize method that protobuf-net checks before
 * writing the tag, and a Reset method that returns the member to unset. The getter alone cannot
 * tell unset from false or 0, so code that needs that difference must call the ShouldSerialize
 * method. Log walks every member in alphabetical order and passes the presence flag for the
 * optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoLightGroup : IExtensible, ILoggableProtoObject
  {
    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so they are written back
    /// out when the object is serialized again.
    /// </summary>
    private IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"groupId", IsRequired = true)]
    public long GroupId { get; set; }

    /// <summary>
    /// Null marks the name as absent. Assigning null through the setter has the same effect as
    /// calling ResetName.
    /// </summary>
    private string __pbn__Name;
    [global::ProtoBuf.ProtoMember(2, Name=@"name"), DefaultValue("")]
    public string Name
    {
      get { return __pbn__Name ?? ""; }
      set { __pbn__Name = value; }
    }
    /// <summary>
    /// Example: after Name = "" this returns true and an empty tag 2 is written. After ResetName it
    /// returns false and tag 2 is left out. Both cases read back as "".
    /// </summary>
    public bool ShouldSerializeName()
    {
        return __pbn__Name != null;
    }

    public void ResetName()
    {
        __pbn__Name = null;
    }

    /// <summary>
    /// A bool? gives three states: absent, false and true. Only false and true are written.
    /// </summary>
    private bool? __pbn__SwapEnabled;
    [global::ProtoBuf.ProtoMember(4, Name=@"swapEnabled")]
    public bool SwapEnabled
    {
      get { return __pbn__SwapEnabled ?? default(bool); }
      set { __pbn__SwapEnabled = value; }
    }
    public bool ShouldSerializeSwapEnabled()
    {
        return __pbn__SwapEnabled != null;
    }

    public void ResetSwapEnabled()
    {
        __pbn__SwapEnabled = null;
    }

    /// <summary>
    /// When present, MarginStopout uses protobuf's standard double encoding, a fixed 8-byte value.
    /// </summary>
    private double? __pbn__MarginStopout;
    [global::ProtoBuf.ProtoMember(9, Name=@"marginStopout")]
    public double MarginStopout
    {
      get { return __pbn__MarginStopout ?? default(double); }
      set { __pbn__MarginStopout = value; }
    }
    public bool ShouldSerializeMarginStopout()
    {
        return __pbn__MarginStopout != null;
    }

    public void ResetMarginStopout()
    {
        __pbn__MarginStopout = null;
    }

    private string __pbn__Description;
    [global::ProtoBuf.ProtoMember(11, Name=@"description"), DefaultValue("")]
    public string Description
    {
      get { return __pbn__Description ?? ""; }
      set { __pbn__Description = value; }
    }
    public bool ShouldSerializeDescription()
    {
        return __pbn__Description != null;
    }

    public void ResetDescription()
    {
        __pbn__Description = null;
    }

    /// <summary>
    /// PriceStreamId and RegionId both read as 0 when unset, so a 0 alone does not show whether the
    /// sender supplied an id.
    /// </summary>
    private long? __pbn__PriceStreamId;
    [global::ProtoBuf.ProtoMember(13, Name=@"priceStreamId")]
    public long PriceStreamId
    {
      get { return __pbn__PriceStreamId ?? default(long); }
      set { __pbn__PriceStreamId = value; }
    }
    public bool ShouldSerializePriceStreamId()
    {
        return __pbn__PriceStreamId != null;
    }

    public void ResetPriceStreamId()
    {
        __pbn__PriceStreamId = null;
    }

    private bool? __pbn__Deleted;
    [global::ProtoBuf.ProtoMember(14, Name=@"deleted")]
    public bool Deleted
    {
      get { return __pbn__Deleted ?? default(bool); }
      set { __pbn__Deleted = value; }
    }
    public bool ShouldSerializeDeleted()
    {
        return __pbn__Deleted != null;
    }

    public void ResetDeleted()
    {
        __pbn__Deleted = null;
    }

    private bool? __pbn__HasAccess;
    /// <summary>
    /// HasAccess, CopyDisabled and CopyProvidingDisabled carry DefaultValue(false), which matches
    /// what their getters return when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"hasAccess"), DefaultValue(false)]
    public bool HasAccess
    {
      get { return __pbn__HasAccess ?? default(bool); }
      set { __pbn__HasAccess = value; }
    }
    public bool ShouldSerializeHasAccess()
    {
        return __pbn__HasAccess != null;
    }

    public void ResetHasAccess()
    {
        __pbn__HasAccess = null;
    }

    /// <summary>
    /// Enabled is declared here but carries tag 3. protobuf-net orders members by tag number, so
    /// its position in the class does not change the encoding. As a required plain bool, it is
    /// written on every serialization, including when it is false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"enabled", IsRequired = true)]
    public bool Enabled { get; set; }

    /// <summary>
    /// Tag numbers jump from 15 to 23 here. Any new or renumbered member changes what the other
    /// side of the connection decodes.
    /// </summary>
    private bool? __pbn__IsDealingDesk;
    [global::ProtoBuf.ProtoMember(23, Name=@"isDealingDesk")]
    public bool IsDealingDesk
    {
      get { return __pbn__IsDealingDesk ?? default(bool); }
      set { __pbn__IsDealingDesk = value; }
    }
    public bool ShouldSerializeIsDealingDesk()
    {
        return __pbn__IsDealingDesk != null;
    }

    public void ResetIsDealingDesk()
    {
        __pbn__IsDealingDesk = null;
    }

    private long? __pbn__MaxAutoExecutionSizeProfileId;
    [global::ProtoBuf.ProtoMember(24, Name=@"maxAutoExecutionSizeProfileId")]
    public long MaxAutoExecutionSizeProfileId
    {
      get { return __pbn__MaxAutoExecutionSizeProfileId ?? default(long); }
      set { __pbn__MaxAutoExecutionSizeProfileId = value; }
    }
    public bool ShouldSerializeMaxAutoExecutionSizeProfileId()
    {
        return __pbn__MaxAutoExecutionSizeProfileId != null;
    }

    public void ResetMaxAutoExecutionSizeProfileId()
    {
        __pbn__MaxAutoExecutionSizeProfileId = null;
    }

    private long? __pbn__RegionId;
    [global::ProtoBuf.ProtoMember(25, Name=@"regionId")]
    public long RegionId
    {
      get { return __pbn__RegionId ?? default(long); }
      set { __pbn__RegionId = value; }
    }
    public bool ShouldSerializeRegionId()
    {
        return __pbn__RegionId != null;
    }

    public void ResetRegionId()
    {
        __pbn__RegionId = null;
    }

    private bool? __pbn__CopyDisabled;
    [global::ProtoBuf.ProtoMember(26, Name=@"copyDisabled"), DefaultValue(false)]
    public bool CopyDisabled
    {
      get { return __pbn__CopyDisabled ?? default(bool); }
      set { __pbn__CopyDisabled = value; }
    }
    public bool ShouldSerializeCopyDisabled()
    {
        return __pbn__CopyDisabled != null;
    }

    public void ResetCopyDisabled()
    {
        __pbn__CopyDisabled = null;
    }

    private bool? __pbn__CopyProvidingDisabled;
    [global::ProtoBuf.ProtoMember(27, Name=@"copyProvidingDisabled"), DefaultValue(false)]
    public bool CopyProvidingDisabled
    {
      get { return __pbn__CopyProvidingDisabled ?? default(bool); }
      set { __pbn__CopyProvidingDisabled = value; }
    }
    public bool ShouldSerializeCopyProvidingDisabled()
    {
        return __pbn__CopyProvidingDisabled != null;
    }

    public void ResetCopyProvidingDisabled()
    {
        __pbn__CopyProvidingDisabled = null;
    }

    private bool? __pbn__IsFakeSpreadBetting;
    [global::ProtoBuf.ProtoMember(28, Name=@"isFakeSpreadBetting")]
    public bool IsFakeSpreadBetting
    {
      get { return __pbn__IsFakeSpreadBetting ?? default(bool); }
      set { __pbn__IsFakeSpreadBetting = value; }
    }
    public bool ShouldSerializeIsFakeSpreadBetting()
    {
        return __pbn__IsFakeSpreadBetting != null;
    }

    public void ResetIsFakeSpreadBetting()
    {
        __pbn__IsFakeSpreadBetting = null;
    }

    /// <summary>
    /// As with the other flags, a false that was set explicitly is sent, while a value never set is
    /// left off the wire.
    /// </summary>
    private bool? __pbn__NegativeBalanceProtection;
    [global::ProtoBuf.ProtoMember(29, Name=@"negativeBalanceProtection")]
    public bool NegativeBalanceProtection
    {
      get { return __pbn__NegativeBalanceProtection ?? default(bool); }
      set { __pbn__NegativeBalanceProtection = value; }
    }
    public bool ShouldSerializeNegativeBalanceProtection()
    {
        return __pbn__NegativeBalanceProtection != null;
    }

    public void ResetNegativeBalanceProtection()
    {
        __pbn__NegativeBalanceProtection = null;
    }

    /// <summary>
    /// protobuf-net calls this to fetch the store for unrecognised fields kept in
    /// __pbn__extensionData, or to create it when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Optional members pass their ShouldSerialize result so the builder can tell set from unset.
    /// NegativeBalanceProtection goes through SecureProperty instead of Property. Enabled and
    /// GroupId are required, so they pass no flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(CopyDisabled, ShouldSerializeCopyDisabled(), nameof(CopyDisabled)).Property(CopyProvidingDisabled, ShouldSerializeCopyProvidingDisabled(), nameof(CopyProvidingDisabled)).Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted)).Property(Description, ShouldSerializeDescription(), nameof(Description)).Property(Enabled, nameof(Enabled)).Property(GroupId, nameof(GroupId)).Property(HasAccess, ShouldSerializeHasAccess(), nameof(HasAccess)).Property(IsDealingDesk, ShouldSerializeIsDealingDesk(), nameof(IsDealingDesk)).Property(IsFakeSpreadBetting, ShouldSerializeIsFakeSpreadBetting(), nameof(IsFakeSpreadBetting)).Property(MarginStopout, ShouldSerializeMarginStopout(), nameof(MarginStopout)).Property(MaxAutoExecutionSizeProfileId, ShouldSerializeMaxAutoExecutionSizeProfileId(), nameof(MaxAutoExecutionSizeProfileId)).Property(Name, ShouldSerializeName(), nameof(Name)).SecureProperty(NegativeBalanceProtection, ShouldSerializeNegativeBalanceProtection(), nameof(NegativeBalanceProtection)).Property(PriceStreamId, ShouldSerializePriceStreamId(), nameof(PriceStreamId)).Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId)).Property(SwapEnabled, ShouldSerializeSwapEnabled(), nameof(SwapEnabled));
    }
  }
}
