/*
 * A response describing one marketing link: its id, name, short link, destination, domain, funnel,
 * ad source, landing-page variables, five optional analytics tags and a deactivated flag. Required
 * members are plain auto-properties that protobuf-net writes on every serialization. Optional
 * members use a nullable backing field with ShouldSerialize and Reset methods to track whether
 * they were sent. The fields match those of ProtoCIDMarketingLinkCreateReq, plus LinkId, ShortLink
 * and IsDeactivated, but under different tag numbers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using static Core.Connection.Protobuf.Common.ListPropertyOptions;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDMarketingLinkByIdRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
    /// <summary>
    /// Unrecognised fields are kept in __pbn__extensionData through a decode and re-encode; the
    /// store is created only when createIfMissing is true.
    /// </summary>
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    private ProtoBuf.IExtension __pbn__extensionData;

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_BY_ID_RES)]
    public ProtoCHPayloadType PayloadType
    {
        // When field 1 is absent, the getter reports this response's own payload type constant.
        get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_MARKETING_LINK_BY_ID_RES;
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
    /// Fields are identified on the wire by tag number, not by name, so renumbering breaks exchange
    /// with peers. Here the variables and analytics tags sit two tags higher than in
    /// ProtoCIDMarketingLinkCreateReq.
    /// </summary>
    [ProtoMember(2, Name = "linkId", IsRequired = true)]
    public long LinkId { get; set; }

    [ProtoMember(3, Name = "linkName", IsRequired = true)]
    public string LinkName { get; set; }

    [ProtoMember(4, Name = "shortLink", IsRequired = true)]
    public string ShortLink { get; set; }

    [ProtoMember(5, Name = "destinationURL", IsRequired = true)]
    public string DestinationURL { get; set; }

    [ProtoMember(6, Name = "mainDomain", IsRequired = true)]
    public string MainDomain { get; set; }

    [ProtoMember(7, Name = "sendMobileToLandingPage", IsRequired = true)]
    public bool SendMobileToLandingPage { get; set; }

    /// <summary>
    /// The list is get-only and created empty, so it is never null. protobuf-net adds decoded
    /// entries to it, and an empty list writes nothing for field 8.
    /// </summary>
    [ProtoMember(8, Name = "variable")] public List<ProtoCIDLandingPageVariable> Variable { get; } = new();

    [ProtoMember(9, Name = "funnelId", IsRequired = true)]
    public long FunnelId { get; set; }

    [ProtoMember(10, Name = "adSource", IsRequired = true)]
    public string AdSource { get; set; }

    [ProtoMember(11, Name = "gaUTMSource")]
    [DefaultValue("")]
    public string GaUTMSource
    {
        // A null backing field reads as an empty string but stays distinct from an explicitly set
        // "": only the explicit value makes ShouldSerializeGaUTMSource true and sends field 11.
        // The other four analytics fields work the same way.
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

    [ProtoMember(12, Name = "gaUTMMedium")]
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

    [ProtoMember(13, Name = "gaUTMCampaign")]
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

    [ProtoMember(14, Name = "gaUTMContent")]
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

    [ProtoMember(15, Name = "gaUTMTerm")]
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

    [ProtoMember(16, Name = "isDeactivated")]
    public bool IsDeactivated
    {
        // An unset flag reads as false, but setting it to false still marks the field present, so
        // field 16 is sent.
        get => __pbn__IsDeactivated ?? false;
        set => __pbn__IsDeactivated = value;
    }

    public bool ShouldSerializeIsDeactivated()
    {
        return __pbn__IsDeactivated != null;
    }

    public void ResetIsDeactivated()
    {
        __pbn__IsDeactivated = null;
    }

    private bool? __pbn__IsDeactivated;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Required fields are logged without presence flags and analytics fields with them. ShortLink
    /// comes after AdSource rather than in tag order, and IsDeactivated and PayloadType are not
    /// logged. Variable is logged with option None, whereas ProtoCIDMarketingLinkCreateReq uses
    /// LogItems.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(LinkId, nameof(LinkId))
            .Property(LinkName, nameof(LinkName))
            .Property(DestinationURL, nameof(DestinationURL))
            .Property(MainDomain, nameof(MainDomain))
            .Property(SendMobileToLandingPage, nameof(SendMobileToLandingPage))
            .Property(FunnelId, nameof(FunnelId))
            .Property(AdSource, nameof(AdSource))
            .Property(ShortLink, nameof(ShortLink))
            .Property(GaUTMSource, ShouldSerializeGaUTMSource(), nameof(GaUTMSource))
            .Property(GaUTMMedium, ShouldSerializeGaUTMMedium(), nameof(GaUTMMedium))
            .Property(GaUTMCampaign, ShouldSerializeGaUTMCampaign(), nameof(GaUTMCampaign))
            .Property(GaUTMContent, ShouldSerializeGaUTMContent(), nameof(GaUTMContent))
            .Property(GaUTMTerm, ShouldSerializeGaUTMTerm(), nameof(GaUTMTerm))
            .ListProperty(Variable, nameof(Variable), None);
    }
}
