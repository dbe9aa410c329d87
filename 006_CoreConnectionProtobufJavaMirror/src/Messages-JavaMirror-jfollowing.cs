/*
 * Defines the protocol-buffer message contracts for starting and stopping following, changing
 * provider settings, listing followers and follower events, which protobuf-net serializes by field
 * number. Every class carries a payloadType at field 1 with a nullable backing field, so an unset
 * value reads as that class's own fixed payload type and is left off the wire. The explicit
 * IHasPayloadType member exposes that value as a uint, so callers can route a message without
 * knowing its class. Optional fields follow the same pattern: a nullable backing field, a getter
 * with a fallback, and ShouldSerialize/Reset pairs that protobuf-net consults when writing.
 * Classes that implement ILoggableProtoObject hand their fields to an IProtoLogBuilder, and pass
 * the ShouldSerialize result for optional fields so the log can show which ones were set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

#region Core.Connection.Protobuf.JavaMirror.Messages
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoCHStopFollowingRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    /// <summary>
    /// Holds fields read from the wire that this contract does not declare; protobuf-net reaches it
    /// through GetExtensionObject, so such fields can survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Null means the payload type was never set: the getter then returns CH_STOP_FOLLOWING_RES and
    /// ShouldSerializePayloadType returns false, so field 1 is omitted on write.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Passes the backing field by ref, so a store created when createIfMissing is true is kept in
    /// __pbn__extensionData for later calls.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The DefaultValue matches the getter's fallback, so a message read without field 1 reports
    /// the same payload type that the attribute declares.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STOP_FOLLOWING_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STOP_FOLLOWING_RES;
      set => __pbn__PayloadType = value;
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize{Name} by convention. Because this returns true only after
    /// an explicit set, assigning even CH_STOP_FOLLOWING_RES writes field 1, while a fresh instance
    /// writes nothing for it.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    /// <summary>
    /// Clearing to null returns the property to its fallback and drops field 1 from the next write.
    /// </summary>
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// IsRequired makes protobuf-net write this field without any default check, and there is no
    /// ShouldSerialize method, so the field is never treated as optional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"strategyFollower", IsRequired = true)]
    public ProtoCHStrategyFollower StrategyFollower { get; set; }

    /// <summary>
    /// Only the follower is passed to the builder; PayloadType is not logged.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .Property(StrategyFollower, nameof(StrategyFollower))
      ;
    }
    /// <summary>
    /// Explicit interface member returning the enum's numeric value as a uint. The getter's
    /// fallback applies here too, so an unset instance still reports CH_STOP_FOLLOWING_RES.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMStartFollowingReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_START_FOLLOWING_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Unset reads as JM_START_FOLLOWING_REQ and is not written, like every payloadType in this
      // namespace.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_START_FOLLOWING_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// A required long, so an id that is never assigned is written as 0 rather than skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"strategyFollowerId", IsRequired = true)]
    public long StrategyFollowerId { get; set; }

    /// <summary>
    /// Null separates "never set" from an explicit 0. Both read as 0 through the getter, but only
    /// the explicit one is written as field 3.
    /// </summary>
    private long? __pbn__AccountSlEquityThreshold;
    [global::ProtoBuf.ProtoMember(3, Name=@"accountSlEquityThreshold")]
    public long AccountSlEquityThreshold
    {
      // For example, a new request gives a getter value of 0, ShouldSerialize false, and field 3
      // omitted. After setting it to 0, the getter still gives 0, ShouldSerialize is true, and
      // field 3 is written with 0.
      get => __pbn__AccountSlEquityThreshold ?? default(long);
      set => __pbn__AccountSlEquityThreshold = value;
    }
    public bool ShouldSerializeAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold != null;
    public void ResetAccountSlEquityThreshold() => __pbn__AccountSlEquityThreshold = null;

    /// <summary>
    /// The optional threshold goes in with its ShouldSerialize flag, so the builder can tell a
    /// missing threshold from a zero one; the required StrategyFollowerId goes in without a flag.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .Property(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), nameof(AccountSlEquityThreshold))
          .Property(StrategyFollowerId, nameof(StrategyFollowerId))
      ;
    }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMStartFollowingRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_START_FOLLOWING_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_START_FOLLOWING_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// A required nested message at tag 2, written on every serialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"lightFollower", IsRequired = true)]
    public ProtoJMFollower LightFollower { get; set; }

    /// <summary>
    /// Logs the nested follower as a single property; payloadType is not included.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .Property(LightFollower, nameof(LightFollower))
      ;
    }
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMStopFollowingRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_STOP_FOLLOWING_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STOP_FOLLOWING_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// This response has no fields besides payloadType and does not implement ILoggableProtoObject,
    /// so it offers no Log method.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMChangeProviderSettingsReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_CHANGE_PROVIDER_SETTINGS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CHANGE_PROVIDER_SETTINGS_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// The required provider id is the only field in this request that is written unconditionally;
    /// every other field is written only once it has been assigned or has not since been reset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"strategyProviderId", IsRequired = true)]
    public long StrategyProviderId { get; set; }

    /// <summary>
    /// Null means unset: the getter then yields "", and ShouldSerializeDescription is false. An
    /// explicitly assigned "" still counts as set and is written.
    /// </summary>
    private string __pbn__Description;
    [global::ProtoBuf.ProtoMember(3, Name=@"description")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Description
    {
      // Assigning null through the setter has the same effect as ResetDescription.
      get => __pbn__Description ?? "";
      set => __pbn__Description = value;
    }
    public bool ShouldSerializeDescription() => __pbn__Description != null;
    public void ResetDescription() => __pbn__Description = null;

    /// <summary>
    /// Marked obsolete, but it still holds tag 4: it is written when set and still passed to the
    /// log builder, so removing it changes both the wire contract and the log output.
    /// </summary>
    private long? __pbn__MinInvestment;
    [global::ProtoBuf.ProtoMember(4, Name=@"minInvestment")]
    [global::System.Obsolete]
    public long MinInvestment
    {
      get => __pbn__MinInvestment ?? default(long);
      set => __pbn__MinInvestment = value;
    }
    public bool ShouldSerializeMinInvestment() => __pbn__MinInvestment != null;
    public void ResetMinInvestment() => __pbn__MinInvestment = null;

    /// <summary>
    /// Unset reads as NO_LIMITS, matching the DefaultValue attribute, and is omitted on write.
    /// </summary>
    private ProtoJMPrivacySettings? __pbn__PrivacySettings;
    [global::ProtoBuf.ProtoMember(5, Name=@"privacySettings")]
    [global::System.ComponentModel.DefaultValue(ProtoJMPrivacySettings.NO_LIMITS)]
    public ProtoJMPrivacySettings PrivacySettings
    {
      get => __pbn__PrivacySettings ?? ProtoJMPrivacySettings.NO_LIMITS;
      set => __pbn__PrivacySettings = value;
    }
    public bool ShouldSerializePrivacySettings() => __pbn__PrivacySettings != null;
    public void ResetPrivacySettings() => __pbn__PrivacySettings = null;

    /// <summary>
    /// Obsolete, like MinInvestment. Unset and false both read as false, but only an explicit false
    /// is written at tag 6.
    /// </summary>
    private bool? __pbn__HideOpenPositions;
    [global::ProtoBuf.ProtoMember(6, Name=@"hideOpenPositions")]
    [global::System.Obsolete]
    public bool HideOpenPositions
    {
      get => __pbn__HideOpenPositions ?? default(bool);
      set => __pbn__HideOpenPositions = value;
    }
    public bool ShouldSerializeHideOpenPositions() => __pbn__HideOpenPositions != null;
    public void ResetHideOpenPositions() => __pbn__HideOpenPositions = null;

    /// <summary>
    /// Fields 7 to 9 hold plain ints with no range check in this class. An unset fee reads as 0 and
    /// is omitted, while a fee set to 0 is written.
    /// </summary>
    private int? __pbn__ManagementFee;
    [global::ProtoBuf.ProtoMember(7, Name=@"managementFee")]
    public int ManagementFee
    {
      get => __pbn__ManagementFee ?? default(int);
      set => __pbn__ManagementFee = value;
    }
    public bool ShouldSerializeManagementFee() => __pbn__ManagementFee != null;
    public void ResetManagementFee() => __pbn__ManagementFee = null;

    private int? __pbn__PerformanceFee;
    [global::ProtoBuf.ProtoMember(8, Name=@"performanceFee")]
    public int PerformanceFee
    {
      get => __pbn__PerformanceFee ?? default(int);
      set => __pbn__PerformanceFee = value;
    }
    public bool ShouldSerializePerformanceFee() => __pbn__PerformanceFee != null;
    public void ResetPerformanceFee() => __pbn__PerformanceFee = null;

    private int? __pbn__CommissionRate;
    [global::ProtoBuf.ProtoMember(9, Name=@"commissionRate")]
    public int CommissionRate
    {
      get => __pbn__CommissionRate ?? default(int);
      set => __pbn__CommissionRate = value;
    }
    public bool ShouldSerializeCommissionRate() => __pbn__CommissionRate != null;
    public void ResetCommissionRate() => __pbn__CommissionRate = null;

    /// <summary>
    /// An explicit false is sent, while an unset value reads as false but is not sent.
    /// </summary>
    private bool? __pbn__LiveOnly;
    [global::ProtoBuf.ProtoMember(10, Name=@"liveOnly")]
    public bool LiveOnly
    {
      get => __pbn__LiveOnly ?? default(bool);
      set => __pbn__LiveOnly = value;
    }
    public bool ShouldSerializeLiveOnly() => __pbn__LiveOnly != null;
    public void ResetLiveOnly() => __pbn__LiveOnly = null;

    /// <summary>
    /// Optional long, handled like the fee fields: it reads as 0 when unset and is written only
    /// after assignment.
    /// </summary>
    private long? __pbn__LoginForFees;
    [global::ProtoBuf.ProtoMember(11, Name=@"loginForFees")]
    public long LoginForFees
    {
      get => __pbn__LoginForFees ?? default(long);
      set => __pbn__LoginForFees = value;
    }
    public bool ShouldSerializeLoginForFees() => __pbn__LoginForFees != null;
    public void ResetLoginForFees() => __pbn__LoginForFees = null;

    /// <summary>
    /// Unset reads as TO_ALL, matching the DefaultValue attribute, and is left off the wire until
    /// assigned.
    /// </summary>
    private ProtoJMVisibility? __pbn__ShowOpenPositions;
    [global::ProtoBuf.ProtoMember(12, Name=@"showOpenPositions")]
    [global::System.ComponentModel.DefaultValue(ProtoJMVisibility.TO_ALL)]
    public ProtoJMVisibility ShowOpenPositions
    {
      get => __pbn__ShowOpenPositions ?? ProtoJMVisibility.TO_ALL;
      set => __pbn__ShowOpenPositions = value;
    }
    public bool ShouldSerializeShowOpenPositions() => __pbn__ShowOpenPositions != null;
    public void ResetShowOpenPositions() => __pbn__ShowOpenPositions = null;

    /// <summary>
    /// Obsolete at tag 13 and handled like the other optional bools; it is still logged.
    /// </summary>
    private bool? __pbn__NewWay;
    [global::ProtoBuf.ProtoMember(13, Name=@"newWay")]
    [global::System.Obsolete]
    public bool NewWay
    {
      get => __pbn__NewWay ?? default(bool);
      set => __pbn__NewWay = value;
    }
    public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
    public void ResetNewWay() => __pbn__NewWay = null;

    /// <summary>
    /// Tag 14 is a separate field from the obsolete tag 4 MinInvestment. Both can be set and
    /// written in the same message, and this class does not derive one from the other.
    /// </summary>
    private long? __pbn__MinInvestmentInUsd;
    [global::ProtoBuf.ProtoMember(14, Name=@"minInvestmentInUsd")]
    public long MinInvestmentInUsd
    {
      get => __pbn__MinInvestmentInUsd ?? default(long);
      set => __pbn__MinInvestmentInUsd = value;
    }
    public bool ShouldSerializeMinInvestmentInUsd() => __pbn__MinInvestmentInUsd != null;
    public void ResetMinInvestmentInUsd() => __pbn__MinInvestmentInUsd = null;

    /// <summary>
    /// Properties go to the builder in alphabetical order, not tag order. Each optional one is
    /// paired with its ShouldSerialize flag, the required StrategyProviderId is passed without a
    /// flag, and the obsolete fields are included.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .Property(CommissionRate, ShouldSerializeCommissionRate(), nameof(CommissionRate))
          .Property(Description, ShouldSerializeDescription(), nameof(Description))
          .Property(HideOpenPositions, ShouldSerializeHideOpenPositions(), nameof(HideOpenPositions))
          .Property(LiveOnly, ShouldSerializeLiveOnly(), nameof(LiveOnly))
          .Property(LoginForFees, ShouldSerializeLoginForFees(), nameof(LoginForFees))
          .Property(ManagementFee, ShouldSerializeManagementFee(), nameof(ManagementFee))
          .Property(MinInvestment, ShouldSerializeMinInvestment(), nameof(MinInvestment))
          .Property(MinInvestmentInUsd, ShouldSerializeMinInvestmentInUsd(), nameof(MinInvestmentInUsd))
          .Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay))
          .Property(PerformanceFee, ShouldSerializePerformanceFee(), nameof(PerformanceFee))
          .Property(PrivacySettings, ShouldSerializePrivacySettings(), nameof(PrivacySettings))
          .Property(ShowOpenPositions, ShouldSerializeShowOpenPositions(), nameof(ShowOpenPositions))
          .Property(StrategyProviderId, nameof(StrategyProviderId))
      ;
    }
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMChangeProviderSettingsRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_CHANGE_PROVIDER_SETTINGS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CHANGE_PROVIDER_SETTINGS_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    /// Like ProtoJMStopFollowingRes, this response has no fields besides payloadType and no Log
    /// method.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoCHStrategyFollowerUpdateEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_FOLLOWER_UPDATE_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_FOLLOWER_UPDATE_EVENT;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Tag 3, although it is declared before Action at tag 2. protobuf-net matches fields by tag
    /// number, so member order in the class does not affect the wire, but changing a tag does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"strategyFollower", IsRequired = true)]
    public ProtoCHStrategyFollower StrategyFollower { get; set; }

    /// <summary>
    /// Logs Action first and then the follower; payloadType is left out.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .Property(Action, nameof(Action))
          .Property(StrategyFollower, nameof(StrategyFollower))
      ;
    }
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Required, so it is always written. The initializer gives every new instance
    /// CREATE_STRATEGY_FOLLOWER, so an event built without assigning Action still sends that value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"action")]
    public ProtoCHStrategyFollowerUpdateAction Action { get; set; } = ProtoCHStrategyFollowerUpdateAction.CREATE_STRATEGY_FOLLOWER;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoCHStrategyFollowerListReq : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_STRATEGY_FOLLOWER_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_STRATEGY_FOLLOWER_LIST_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    /// The request has no fields besides payloadType and is not loggable, so its class alone
    /// identifies it.
    /// </summary>
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoCHStrategyFollowerListRes : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_STRATEGY_FOLLOWER_LIST_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_STRATEGY_FOLLOWER_LIST_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Repeated tag 2 with a get-only list created up front, so protobuf-net adds decoded entries
    /// to this list. A reply with no followers leaves it empty rather than null, and an empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"strategyFollower")]
    public List<ProtoCHStrategyFollower> StrategyFollower { get; } = new List<ProtoCHStrategyFollower>();

    /// <summary>
    /// ListProperty receives the whole list, so the builder handles the individual entries and the
    /// empty case.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
          .ListProperty(StrategyFollower, nameof(StrategyFollower))
      ;
    }

    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract]
  public partial class ProtoJMFollowerEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_FOLLOWER_EVENT)]
    public ProtoCHPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_FOLLOWER_EVENT;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// Same layout as ProtoCHStrategyFollowerUpdateEvent: the follower is at tag 3 and is declared
    /// before Action at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"lightFollower", IsRequired = true)]
    public ProtoJMFollower LightFollower { get; set; }
    uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// The builder parameter here is named protoLogger. Action is logged before LightFollower, in
    /// the same order as ProtoCHStrategyFollowerUpdateEvent.
    /// </summary>
    public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder protoLogger)
    {
      protoLogger
          .Property(Action, nameof(Action))
          .Property(LightFollower, nameof(LightFollower))
      ;
    }

    /// <summary>
    /// Uses the same ProtoCHStrategyFollowerUpdateAction enum and the same CREATE_STRATEGY_FOLLOWER
    /// starting value as the update event. Because it is required, it is written on every
    /// serialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"action")]
    public ProtoCHStrategyFollowerUpdateAction Action { get; set; } = ProtoCHStrategyFollowerUpdateAction.CREATE_STRATEGY_FOLLOWER;
  }
}

#endregion
