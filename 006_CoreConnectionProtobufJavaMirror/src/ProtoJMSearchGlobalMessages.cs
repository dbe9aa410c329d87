/*
 * Defines protobuf-net message contracts as request/response pairs for four operations: a filtered
 * strategy-provider search, a single provider lookup, a trader's all-time TW ROI lookup, and
 * provider follower statistics. In every class, PayloadType's getter falls back to that class's
 * own enum constant. An explicit IHasPayloadType member re-exposes that value as a uint, and an
 * IExtensible store keeps wire fields this contract does not declare. Optional scalars and strings
 * live in nullable backing fields so that "never set" stays distinct from a default value.
 * protobuf-net finds the matching ShouldSerialize and Reset methods by name, uses them to decide
 * whether to write each field, and can clear it. Log hands members to an IProtoLogBuilder and
 * passes the same presence flag for each optional value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  /// <summary>
  /// Search request made of filter criteria (ranges, identities, flags), Skip and Limit values, and
  /// a sort order. Field 2 is the only member marked IsRequired. Every other member is optional and
  /// is left off the wire when unset.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMStrategyProviderSearchReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Holds fields read from the wire that this contract does not declare, so they stay attached
    /// to the instance. It is created lazily through GetExtensionObject and is otherwise null.
    /// </summary>
    private IExtension _extensionData;
    /// <summary>
    /// Null in this and the other nullable fields below means never set or reset. The public
    /// getters turn null into a fallback value, while the ShouldSerialize methods report the null
    /// so the serializer skips the field.
    /// </summary>
    private ProtoCHPayloadType? _payloadType;
    private long? _toTimestamp;
    private string _strategyProviderName;
    private long? _userId;
    private string _userNickname;
    private bool? _live;
    private string _plantId;
    private string _brokerName;
    private int? _skip;
    private int? _limit;
    private long? _balance;
    private bool? _returnHiddenStrategies;
    private bool? _returnStopped;
    private string _brokerNameForIsolatedPlant;
    private long? _lastDealTimestamp;
    private ProtoJMSearchSortingType? _searchSortingType;
    private bool? _demoAndLiveCopyingAllowed;

    /// <summary>
    /// Explicit IExtensible member. Extensible.GetExtensionObject takes the field by ref so it can
    /// allocate the store on first need when createIfMissing is true and write it back here.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    /// <summary>
    /// The DefaultValue matches the getter's fallback. Field numbers here and below identify
    /// members on the wire, so renumbering breaks compatibility with peers using the existing
    /// numbers.
    /// </summary>
    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_STRATEGY_PROVIDER_SEARCH_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // An unset instance still reports its own type. For example, a freshly constructed request
      // reads JM_STRATEGY_PROVIDER_SEARCH_REQ without any assignment.
      get => _payloadType ?? ProtoCHPayloadType.JM_STRATEGY_PROVIDER_SEARCH_REQ;
      set => _payloadType = value;
    }

    /// <summary>
    /// Found by naming convention. The payload type is written only once it has been assigned, even
    /// when the assigned value equals the fallback.
    /// </summary>
    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    /// <summary>
    /// Returns the field to unset, so the getter falls back again and the field stops being
    /// written.
    /// </summary>
    public void ResetPayloadType() => _payloadType = null;
    
    /// <summary>
    /// IsRequired makes protobuf-net write this member regardless of its value, unlike every other
    /// member of this request.
    /// </summary>
    [ProtoMember(2, Name = "timeFrameRoi", IsRequired = true)]
    public ProtoTimeFrameRoi TimeFrameRoi { get; set; }

    /// <summary>
    /// Range-valued filters such as this one have no presence flag. A null reference simply leaves
    /// the field off the wire, and Log receives the reference alone.
    /// </summary>
    [ProtoMember(3, Name = "roi")]
    public ProtoLongRange Roi { get; set; }

    [ProtoMember(4, Name = "toTimestamp")]
    public long ToTimestamp
    {
      // Unset reads as 0. Use ShouldSerializeToTimestamp to tell an explicit zero from absence.
      get => _toTimestamp.GetValueOrDefault();
      set => _toTimestamp = value;
    }

    public bool ShouldSerializeToTimestamp() => _toTimestamp.HasValue;

    public void ResetToTimestamp() => _toTimestamp = null;

    [ProtoMember(5, Name = "commissionRate")]
    public ProtoIntRange CommissionRate { get; set; }

    [ProtoMember(6, Name = "strategyProviderName")]
    [DefaultValue("")]
    public string StrategyProviderName
    {
      // Returns "" instead of null when unset, so callers need no null check. Assigning "" still
      // counts as set and is written; assigning null makes the field unset.
      get => _strategyProviderName ?? "";
      set => _strategyProviderName = value;
    }

    public bool ShouldSerializeStrategyProviderName() => _strategyProviderName != null;

    public void ResetStrategyProviderName() => _strategyProviderName = null;

    [ProtoMember(7, Name = "userId")]
    public long UserId
    {
      // Reads 0 when unset; the ShouldSerialize method alone shows whether an id was supplied.
      get => _userId.GetValueOrDefault();
      set => _userId = value;
    }

    public bool ShouldSerializeUserId() => _userId.HasValue;

    public void ResetUserId() => _userId = null;

    [ProtoMember(8, Name = "userNickname")]
    [DefaultValue("")]
    public string UserNickname
    {
      get => _userNickname ?? "";
      set => _userNickname = value;
    }

    public bool ShouldSerializeUserNickname() => _userNickname != null;

    public void ResetUserNickname() => _userNickname = null;
    
    [ProtoMember(9, Name = "live")]
    public bool Live
    {
      // An unset flag reads false but is not sent, so the receiver gets no value rather than an
      // explicit false.
      get => _live.GetValueOrDefault();
      set => _live = value;
    }

    public bool ShouldSerializeLive() => _live.HasValue;

    public void ResetLive() => _live = null;

    [ProtoMember(10, Name = "plantId")]
    [DefaultValue("")]
    public string PlantId
    {
      get => _plantId ?? "";
      set => _plantId = value;
    }

    public bool ShouldSerializePlantId() => _plantId != null;

    public void ResetPlantId() => _plantId = null;

    [ProtoMember(11, Name = "brokerName")]
    [DefaultValue("")]
    public string BrokerName
    {
      get => _brokerName ?? "";
      set => _brokerName = value;
    }

    public bool ShouldSerializeBrokerName() => _brokerName != null;

    public void ResetBrokerName() => _brokerName = null;

    [ProtoMember(12, Name = "skip")]
    public int Skip
    {
      // Same pattern as the other optional ints: 0 when unset, written only after assignment or
      // after being read from the wire.
      get => _skip.GetValueOrDefault();
      set => _skip = value;
    }

    public bool ShouldSerializeSkip() => _skip.HasValue;

    public void ResetSkip() => _skip = null;

    [ProtoMember(13, Name = "limit")]
    public int Limit
    {
      get => _limit.GetValueOrDefault();
      set => _limit = value;
    }

    public bool ShouldSerializeLimit() => _limit.HasValue;

    public void ResetLimit() => _limit = null;

    /// <summary>
    /// Still mapped to field 14 despite Obsolete, so data carrying field 14 lands here. Log also
    /// still records it, through SecureProperty.
    /// </summary>
    [ProtoMember(14, Name = "balance")]
    [Obsolete]
    public long Balance
    {
      get => _balance.GetValueOrDefault();
      set => _balance = value;
    }

    public bool ShouldSerializeBalance() => _balance.HasValue;

    public void ResetBalance() => _balance = null;
    
    [ProtoMember(15, Name = "returnHiddenStrategies")]
    public bool ReturnHiddenStrategies
    {
      get => _returnHiddenStrategies.GetValueOrDefault();
      set => _returnHiddenStrategies = value;
    }

    public bool ShouldSerializeReturnHiddenStrategies() => _returnHiddenStrategies.HasValue;

    public void ResetReturnHiddenStrategies() => _returnHiddenStrategies = null;
    
    [ProtoMember(16, Name = "returnStopped")]
    public bool ReturnStopped
    {
      get => _returnStopped.GetValueOrDefault();
      set => _returnStopped = value;
    }

    public bool ShouldSerializeReturnStopped() => _returnStopped.HasValue;

    public void ResetReturnStopped() => _returnStopped = null;
    
    [ProtoMember(17, Name = "brokerNameForIsolatedPlant")]
    [DefaultValue("")]
    public string BrokerNameForIsolatedPlant
    {
      // Same "" fallback and null-means-unset rule as the other optional strings in this class.
      get => _brokerNameForIsolatedPlant ?? "";
      set => _brokerNameForIsolatedPlant = value;
    }

    public bool ShouldSerializeBrokerNameForIsolatedPlant() => _brokerNameForIsolatedPlant != null;

    public void ResetBrokerNameForIsolatedPlant() => _brokerNameForIsolatedPlant = null;
    
    [ProtoMember(18, Name = "allTimeRoi")]
    public ProtoLongRange AllTimeRoi { get; set; }
    
    [ProtoMember(19, Name = "lastDealTimestamp")]
    public long LastDealTimestamp
    {
      // Unset reads as 0; Log formats this value through TimestampProperty together with its
      // presence flag.
      get => _lastDealTimestamp.GetValueOrDefault();
      set => _lastDealTimestamp = value;
    }

    public bool ShouldSerializeLastDealTimestamp() => _lastDealTimestamp.HasValue;

    public void ResetLastDealTimestamp() => _lastDealTimestamp = null;
    
    [ProtoMember(20, Name = "performanceFee")]
    public ProtoIntRange PerformanceFee { get; set; }
    
    [ProtoMember(21, Name = "managementFee")]
    public ProtoIntRange ManagementFee { get; set; }
    
    [ProtoMember(22, Name = "followersAmount")]
    public ProtoIntRange FollowersAmount { get; set; }
    
    /// <summary>
    /// Written only when explicitly assigned or read from the wire;
    /// ShouldSerializeSearchSortingType reports that from the nullable field.
    /// </summary>
    [ProtoMember(23, Name = "searchSortingType")]
    [DefaultValue(ProtoJMSearchSortingType.ROI_FROM_MAX)]
    public ProtoJMSearchSortingType SearchSortingType
    {
      get => _searchSortingType.GetValueOrDefault();
      set => _searchSortingType = value;
    }

    public bool ShouldSerializeSearchSortingType() => _searchSortingType.HasValue;

    public void ResetSearchSortingType() => _searchSortingType = null;
    
    [ProtoMember(24, Name = "fundsInManagement")]
    public ProtoLongRange FundsInManagement { get; set; }
    
    [ProtoMember(25, Name = "balanceInUsd")]
    public ProtoLongRange BalanceInUsd { get; set; }
    
    [ProtoMember(26, Name = "demoAndLiveCopyingAllowed")]
    public bool DemoAndLiveCopyingAllowed
    {
      get => _demoAndLiveCopyingAllowed.GetValueOrDefault();
      set => _demoAndLiveCopyingAllowed = value;
    }

    public bool ShouldSerializeDemoAndLiveCopyingAllowed() => _demoAndLiveCopyingAllowed.HasValue;

    public void ResetDemoAndLiveCopyingAllowed() => _demoAndLiveCopyingAllowed = null;

    #region Implementation of IHasPayloadType

    /// <summary>
    /// Exposes the enum as its uint value, so code working through IHasPayloadType needs no
    /// reference to ProtoCHPayloadType.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    /// <summary>
    /// Records every member except PayloadType, in alphabetical order by name. Optional scalars and
    /// strings carry their ShouldSerialize flag, while range objects are passed alone. Balance and
    /// UserNickname go through SecureProperty, and the two timestamp longs go through
    /// TimestampProperty.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(AllTimeRoi)
        .SecureProperty(Balance, ShouldSerializeBalance())
        .Property(BalanceInUsd)
        .Property(BrokerName, ShouldSerializeBrokerName())
        .Property(BrokerNameForIsolatedPlant, ShouldSerializeBrokerNameForIsolatedPlant())
        .Property(CommissionRate)
        .Property(DemoAndLiveCopyingAllowed, ShouldSerializeDemoAndLiveCopyingAllowed())
        .Property(FollowersAmount)
        .Property(FundsInManagement)
        .TimestampProperty(LastDealTimestamp, ShouldSerializeLastDealTimestamp())
        .Property(Limit, ShouldSerializeLimit())
        .Property(Live, ShouldSerializeLive())
        .Property(ManagementFee)
        .Property(PerformanceFee)
        .Property(PlantId, ShouldSerializePlantId())
        .Property(ReturnHiddenStrategies, ShouldSerializeReturnHiddenStrategies())
        .Property(ReturnStopped, ShouldSerializeReturnStopped())
        .Property(Roi)
        .Property(SearchSortingType, ShouldSerializeSearchSortingType())
        .Property(Skip, ShouldSerializeSkip())
        .Property(StrategyProviderName, ShouldSerializeStrategyProviderName())
        .Property(TimeFrameRoi)
        .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp())
        .Property(UserId, ShouldSerializeUserId())
        .SecureProperty(UserNickname, ShouldSerializeUserNickname());
    }

    #endregion
  }

  /// <summary>
  /// Search response: a list of providers plus a required count, carried as separate fields.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMStrategyProviderSearchRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_STRATEGY_PROVIDER_SEARCH_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // Falls back to JM_STRATEGY_PROVIDER_SEARCH_RES, so the response identifies itself even if
      // the payload type is never assigned.
      get => _payloadType ?? ProtoCHPayloadType.JM_STRATEGY_PROVIDER_SEARCH_RES;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;

    /// <summary>
    /// Get-only and created with the instance, so it is never null. protobuf-net adds decoded items
    /// into this same list, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(2, Name = "strategyProviderRoi")]
    public List<ProtoJMStrategyProvider> StrategyProviderRoi { get; } = new List<ProtoJMStrategyProvider>();
    
    /// <summary>
    /// Required, so 0 is written explicitly. It is set independently; nothing here ties it to
    /// StrategyProviderRoi.Count.
    /// </summary>
    [ProtoMember(3, Name = "amountOfStrategyProviders", IsRequired = true)]
    public int AmountOfStrategyProviders { get; set; }
    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    /// <summary>
    /// Logs the count first, then hands the whole list to ListProperty.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
        .Property(AmountOfStrategyProviders)
        .ListProperty(StrategyProviderRoi);
    }

    #endregion
  }

  /// <summary>
  /// Request for one trader's all-time TW ROI, addressed by login and plant id, with an optional
  /// sharing code.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetAllTimeTWRoiByTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;
    private string _sharingCode;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Fallback is JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ; written only once assigned.
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_ALL_TIME_TW_ROI_BY_TRADER_REQ;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;

    /// <summary>
    /// Required, so a login of 0 is still written.
    /// </summary>
    [ProtoMember(2, Name = "traderLogin", IsRequired = true)]
    public long TraderLogin { get; set; }

    /// <summary>
    /// Plain auto-property, so unlike SharingCode it has no "" fallback and stays null until
    /// assigned.
    /// </summary>
    [ProtoMember(3, Name = "plantId", IsRequired = true)]
    public string PlantId { get; set; }
    
    [ProtoMember(4, Name = "sharingCode")]
    [DefaultValue("")]
    public string SharingCode
    {
      // Returns "" when unset; only a non-null assignment makes ShouldSerializeSharingCode true.
      get => _sharingCode ?? "";
      set => _sharingCode = value;
    }

    public bool ShouldSerializeSharingCode() => _sharingCode != null;

    public void ResetSharingCode() => _sharingCode = null;

    /// <summary>
    /// Logs the two required members without flags and SharingCode with its presence flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(PlantId)
        .Property(SharingCode, ShouldSerializeSharingCode())
        .Property(TraderLogin);
    }

    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion
  }

  /// <summary>
  /// Response carrying the single required TW ROI value as a long.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetAllTimeTWRoiByTraderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_ALL_TIME_TW_ROI_BY_TRADER_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_ALL_TIME_TW_ROI_BY_TRADER_RES;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;

    /// <summary>
    /// Required, so a value of 0 is written rather than dropped.
    /// </summary>
    [ProtoMember(2, Name = "traderAllTimeTWRoi", IsRequired = true)]
    public long TraderAllTimeTWRoi { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(TraderAllTimeTWRoi);
    }

    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion
  }
  
  /// <summary>
  /// Looks up one provider by id; ProtoJMGetStrategyProviderRes is the matching response type.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetStrategyProviderReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_REQ;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;

    /// <summary>
    /// Required, so it is written even when 0.
    /// </summary>
    [ProtoMember(2, Name = "strategyProviderId", IsRequired = true)]
    public long StrategyProviderId { get; set; }
    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(StrategyProviderId);
    }

    #endregion
  }
  
  /// <summary>
  /// Response wrapping exactly one ProtoJMStrategyProvider in a required field.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetStrategyProviderRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_RES;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;
    
    [ProtoMember(2, Name = "strategyProvider", IsRequired = true)]
    public ProtoJMStrategyProvider StrategyProvider { get; set; }

    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    public void Log(IProtoLogBuilder protoLogger)
    {
      // Passes the nested provider object to the builder as a single property.
      protoLogger.Property(StrategyProvider);
    }

    #endregion
  }
  
  /// <summary>
  /// Follower-statistics request keyed by provider id, shaped like ProtoJMGetStrategyProviderReq
  /// but with its own payload type.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetProviderFollowersStatsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Fallback is JM_GET_PROVIDER_FOLLOWERS_STATS_REQ, which keeps this request distinct from
      // the lookup request with the same id field.
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_REQ;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;

    [ProtoMember(2, Name = "strategyProviderId", IsRequired = true)]
    public long StrategyProviderId { get; set; }
    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(StrategyProviderId);
    }

    #endregion
  }
  
  /// <summary>
  /// Holds four required counters, each written on every serialization even at 0, so a serialized
  /// message always carries all four.
  /// </summary>
  [ProtoContract]
  [UsedImplicitly]
  public class ProtoJMGetProviderFollowersStatsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension _extensionData;
    private ProtoCHPayloadType? _payloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => _payloadType ?? ProtoCHPayloadType.JM_GET_PROVIDER_FOLLOWERS_STATS_RES;
      set => _payloadType = value;
    }

    public bool ShouldSerializePayloadType() => _payloadType.HasValue;

    public void ResetPayloadType() => _payloadType = null;
    
    [ProtoMember(2, Name = "followersCount", IsRequired = true)]
    public long FollowersCount { get; set; }
    
    [ProtoMember(3, Name = "activeLiveFollowersCount", IsRequired = true)]
    public long ActiveLiveFollowersCount { get; set; }
    
    [ProtoMember(4, Name = "activeDemoFollowersCount", IsRequired = true)]
    public long ActiveDemoFollowersCount { get; set; }
    
    [ProtoMember(5, Name = "allTimeActiveFollowersCount", IsRequired = true)]
    public long AllTimeActiveFollowersCount { get; set; }
    #region Implementation of IHasPayloadType

    uint IHasPayloadType.PayloadType => (uint) PayloadType;

    #endregion

    #region Implementation of ILoggableProtoObject

    /// <summary>
    /// Uses separate calls rather than a chain and logs the counts in field-number order.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.Property(FollowersCount);
      protoLogger.Property(ActiveLiveFollowersCount);
      protoLogger.Property(ActiveDemoFollowersCount);
      protoLogger.Property(AllTimeActiveFollowersCount);
    }

    #endregion
  }
}
