/*
 * A request to create a marketing link from a name, destination URL, main domain, mobile
 * landing-page flag, funnel id, ad source, landing-page variables and optional analytics tags.
 * Required fields are auto-properties that protobuf-net always writes. Each optional string keeps
 * a nullable backing field, and its ShouldSerialize and Reset methods decide whether it goes on
 * the wire.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using static Core.Connection.Protobuf.Common.ListPropertyOptions;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkCreateReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    /// <summary>
    /// Unrecognised fields are kept in __pbn__extensionData, which is created only when
    /// createIfMissing is true.
    /// </summary>
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATE_REQ)]
    public ProtoCHPayloadType PayloadType
    {
        // When field 1 is absent, the getter reports this request's own payload type constant.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_CREATE_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType()
    {
        return __pbn__PayloadType != null;
    }

    public void ResetPayloadType()
    {
        __pbn__PayloadType = null;
    }

    private ProtoCHPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required fields take tags 2 to 8, with variables at 6; peers decode by tag, so these numbers
    /// must stay fixed.
    /// </summary>
    [ProtoMember(2, Name = "linkName", IsRequired = true)]
    public string LinkName { get; set; }

    [ProtoMember(3, Name = "destinationURL", IsRequired = true)]
    public string DestinationURL { get; set; }

    [ProtoMember(4, Name = "mainDomain", IsRequired = true)]
    public string MainDomain { get; set; }

    /// <summary>
    /// A required bool is written even when false, so the receiver always gets an explicit value.
    /// </summary>
    [ProtoMember(5, Name = "sendMobileToLandingPage", IsRequired = true)]
    public bool SendMobileToLandingPage { get; set; }

    /// <summary>
    /// The list is get-only and created empty, so it is never null; decoding appends to it, and an
    /// empty list writes nothing for field 6.
    /// </summary>
    [ProtoMember(6, Name = "variable")] public List<ProtoCIDLandingPageVariable> Variable { get; } = new();

    [ProtoMember(7, Name = "funnelId", IsRequired = true)]
    public long FunnelId { get; set; }

    [ProtoMember(8, Name = "adSource", IsRequired = true)]
    public string AdSource { get; set; }

    [ProtoMember(9, Name = "gaUTMSource")]
    [DefaultValue("")]
    public string GaUTMSource
    {
        // A null backing field reads as "" yet is not sent; assigning "" makes
        // ShouldSerializeGaUTMSource true and sends field 9 as an empty string. The same holds for
        // tags 10 to 13.
        get { return __pbn__GaUTMSource ?? ""; }
        set { __pbn__GaUTMSource = value; }
    }

    public bool ShouldSerializeGaUTMSource()
    {
        return __pbn__GaUTMSource != null;
    }

    public void ResetGaUTMSource()
    {
        __pbn__GaUTMSource = null;
    }

    private string __pbn__GaUTMSource;

    [ProtoMember(10, Name = "gaUTMMedium")]
    [DefaultValue("")]
    public string GaUTMMedium
    {
        get { return __pbn__GaUTMMedium ?? ""; }
        set { __pbn__GaUTMMedium = value; }
    }

    public bool ShouldSerializeGaUTMMedium()
    {
        return __pbn__GaUTMMedium != null;
    }

    public void ResetGaUTMMedium()
    {
        __pbn__GaUTMMedium = null;
    }

    private string __pbn__GaUTMMedium;

    [ProtoMember(11, Name = "gaUTMCampaign")]
    [DefaultValue("")]
    public string GaUTMCampaign
    {
        get { return __pbn__GaUTMCampaign ?? ""; }
        set { __pbn__GaUTMCampaign = value; }
    }

    public bool ShouldSerializeGaUTMCampaign()
    {
        return __pbn__GaUTMCampaign != null;
    }

    public void ResetGaUTMCampaign()
    {
        __pbn__GaUTMCampaign = null;
    }

    private string __pbn__GaUTMCampaign;

    [ProtoMember(12, Name = "gaUTMContent")]
    [DefaultValue("")]
    public string GaUTMContent
    {
        get { return __pbn__GaUTMContent ?? ""; }
        set { __pbn__GaUTMContent = value; }
    }

    public bool ShouldSerializeGaUTMContent()
    {
        return __pbn__GaUTMContent != null;
    }

    public void ResetGaUTMContent()
    {
        __pbn__GaUTMContent = null;
    }

    private string __pbn__GaUTMContent;

    [ProtoMember(13, Name = "gaUTMTerm")]
    [DefaultValue("")]
    public string GaUTMTerm
    {
        get { return __pbn__GaUTMTerm ?? ""; }
        set { __pbn__GaUTMTerm = value; }
    }

    public bool ShouldSerializeGaUTMTerm()
    {
        return __pbn__GaUTMTerm != null;
    }

    public void ResetGaUTMTerm()
    {
        __pbn__GaUTMTerm = null;
    }

    private string __pbn__GaUTMTerm;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Fields are logged in tag order except Variable, which goes last with the LogItems option.
    /// The analytics fields pass their presence flags along with their values.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(LinkName, nameof(LinkName))
            .Property(DestinationURL, nameof(DestinationURL))
            .Property(MainDomain, nameof(MainDomain))
            .Property(SendMobileToLandingPage, nameof(SendMobileToLandingPage))
            .Property(FunnelId, nameof(FunnelId))
            .Property(AdSource, nameof(AdSource))
            .Property(GaUTMSource, ShouldSerializeGaUTMSource(), nameof(GaUTMSource))
            .Property(GaUTMMedium, ShouldSerializeGaUTMMedium(), nameof(GaUTMMedium))
            .Property(GaUTMCampaign, ShouldSerializeGaUTMCampaign(), nameof(GaUTMCampaign))
            .Property(GaUTMContent, ShouldSerializeGaUTMContent(), nameof(GaUTMContent))
            .Property(GaUTMTerm, ShouldSerializeGaUTMTerm(), nameof(GaUTMTerm))
            .ListProperty(Variable, nameof(Variable), LogItems);
    }
}
