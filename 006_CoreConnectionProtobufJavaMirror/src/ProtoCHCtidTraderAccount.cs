/*
 * Describes a trader account message for protobuf-net, with seven required members (tags 1 to 7)
 * as plain auto-properties and twenty optional ones, each backed by a nullable field. That
 * nullable field is the presence flag: the getter turns it into a plain value,
 * ShouldSerialize{Name} reports whether it was set, and Reset{Name} clears it. Most getters fall
 * back to the type's zero value when unset, while PlantStatus, GroupEnabled and AccountStatus
 * return an explicit fallback. Log emits every member to an IProtoLogBuilder in alphabetical
 * order, sending Balance and BalanceInUsd through SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHCtidTraderAccount : IExtensible, ILoggableProtoObject
	{
		/// <summary>
		/// Store for unknown wire fields, created on demand by Extensible.GetExtensionObject and
		/// kept across serialization round trips of this instance.
		/// </summary>
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Null until a value is set or read from the wire; the getter reports 0 both when unset
		/// and for an explicit 0.
		/// </summary>
		private long? __pbn__TraderRegistrationTimestamp;

		/// <summary>
		/// Held separately from LeverageInCents (tag 26); setting one of the two does not change
		/// the other.
		/// </summary>
		private int? __pbn__Leverage;

		private long? __pbn__Balance;

		/// <summary>
		/// Backs the Deleted property, which is marked Obsolete, so code using it gets a compiler
		/// warning; it keeps tag 11 and is still logged.
		/// </summary>
		private bool? __pbn__Deleted;

		private bool? __pbn__Online;

		/// <summary>
		/// Backs TraderAccountType; only the presence check reads the null state, while the getter
		/// uses GetValueOrDefault.
		/// </summary>
		private ProtoCHTraderAccountType? __pbn__TraderAccountType;

		private long? __pbn__AccountSlEquityThreshold;

		private long? __pbn__BalanceInUsd;

		/// <summary>
		/// While null, the PlantStatus getter returns PLANT_STATUS_UNKNOWN instead of the enum's
		/// zero value.
		/// </summary>
		private ProtoCHPlantStatus? __pbn__PlantStatus;

		private long? __pbn__ManagerBonus;

		private long? __pbn__IbBonus;

		private long? __pbn__UtcCreateTimestamp;

		/// <summary>
		/// Like the other optional bool fields except GroupEnabled, an unset value reads as false.
		/// </summary>
		private bool? __pbn__LimitedRisk;

		private ProtoCHTraderAccountAccessRights? __pbn__AccountAccessRights;

		/// <summary>
		/// The only optional bool here whose unset value reads as true.
		/// </summary>
		private bool? __pbn__GroupEnabled;

		/// <summary>
		/// While null, the AccountStatus getter returns CTID_TRADER_ACCOUNT_STATUS_DELETED.
		/// </summary>
		private ProtoCHCtidTraderAccountStatus? __pbn__AccountStatus;

		private bool? __pbn__SwapFree;

		private bool? __pbn__BinaryOptionEnabled;

		private int? __pbn__LeverageInCents;

		private long? __pbn__UserId;

		/// <summary>
		/// The required members (tags 1 to 7) have no presence tracking, so 0, false or null cannot
		/// be told apart from a real value; Log passes them without a ShouldSerialize flag.
		/// </summary>
		[ProtoMember(1, Name = "ctidTraderAccountId", IsRequired = true)]
		public long CtidTraderAccountId { get; set; }

		[ProtoMember(2, Name = "plantId", IsRequired = true)]
		public string PlantId { get; set; }

		[ProtoMember(3, Name = "traderLogin", IsRequired = true)]
		public long TraderLogin { get; set; }

		[ProtoMember(4, Name = "live", IsRequired = true)]
		public bool Live { get; set; }

		[ProtoMember(5, Name = "brokerName", IsRequired = true)]
		public string BrokerName { get; set; }

		[ProtoMember(6, Name = "brokerTitle", IsRequired = true)]
		public string BrokerTitle { get; set; }

		[ProtoMember(7, Name = "depositCurrency", IsRequired = true)]
		public string DepositCurrency { get; set; }

		[ProtoMember(8, Name = "traderRegistrationTimestamp")]
		public long TraderRegistrationTimestamp
		{
			get
			{
				return __pbn__TraderRegistrationTimestamp.GetValueOrDefault();
			}
			set
			{
				__pbn__TraderRegistrationTimestamp = value;
			}
		}

		/// <summary>
		/// protobuf-net consults ShouldSerialize{Name} to decide whether to write a field; each of
		/// these returns HasValue on the matching backing field, so an explicitly set 0 is still
		/// written.
		/// </summary>
		public bool ShouldSerializeTraderRegistrationTimestamp()
		{
			return __pbn__TraderRegistrationTimestamp.HasValue;
		}

		/// <summary>
		/// Clears the presence flag: afterwards the getter returns 0 and field 8 is no longer
		/// written.
		/// </summary>
		public void ResetTraderRegistrationTimestamp()
		{
			__pbn__TraderRegistrationTimestamp = null;
		}

		[ProtoMember(9, Name = "leverage")]
		public int Leverage
		{
			get
			{
				return __pbn__Leverage.GetValueOrDefault();
			}
			set
			{
				__pbn__Leverage = value;
			}
		}

		public bool ShouldSerializeLeverage()
		{
			return __pbn__Leverage.HasValue;
		}

		public void ResetLeverage()
		{
			__pbn__Leverage = null;
		}

		[ProtoMember(10, Name = "balance")]
		public long Balance
		{
			get
			{
				return __pbn__Balance.GetValueOrDefault();
			}
			set
			{
				__pbn__Balance = value;
			}
		}

		public bool ShouldSerializeBalance()
		{
			return __pbn__Balance.HasValue;
		}

		public void ResetBalance()
		{
			__pbn__Balance = null;
		}

		/// <summary>
		/// Obsolete only affects callers at compile time; serialization and Log still use this
		/// member like any other optional field.
		/// </summary>
		[ProtoMember(11, Name = "deleted")]
		[Obsolete]
		public bool Deleted
		{
			get
			{
				return __pbn__Deleted.GetValueOrDefault();
			}
			set
			{
				__pbn__Deleted = value;
			}
		}

		public bool ShouldSerializeDeleted()
		{
			return __pbn__Deleted.HasValue;
		}

		public void ResetDeleted()
		{
			__pbn__Deleted = null;
		}

		[ProtoMember(12, Name = "online")]
		public bool Online
		{
			get
			{
				return __pbn__Online.GetValueOrDefault();
			}
			set
			{
				__pbn__Online = value;
			}
		}

		public bool ShouldSerializeOnline()
		{
			return __pbn__Online.HasValue;
		}

		public void ResetOnline()
		{
			__pbn__Online = null;
		}

		[ProtoMember(13, Name = "traderAccountType")]
		[DefaultValue(ProtoCHTraderAccountType.HEDGED)]
		public ProtoCHTraderAccountType TraderAccountType
		{
			get
			{
				return __pbn__TraderAccountType.GetValueOrDefault();
			}
			set
			{
				__pbn__TraderAccountType = value;
			}
		}

		public bool ShouldSerializeTraderAccountType()
		{
			return __pbn__TraderAccountType.HasValue;
		}

		public void ResetTraderAccountType()
		{
			__pbn__TraderAccountType = null;
		}

		[ProtoMember(14, Name = "accountSlEquityThreshold")]
		public long AccountSlEquityThreshold
		{
			get
			{
				return __pbn__AccountSlEquityThreshold.GetValueOrDefault();
			}
			set
			{
				__pbn__AccountSlEquityThreshold = value;
			}
		}

		public bool ShouldSerializeAccountSlEquityThreshold()
		{
			return __pbn__AccountSlEquityThreshold.HasValue;
		}

		public void ResetAccountSlEquityThreshold()
		{
			__pbn__AccountSlEquityThreshold = null;
		}

		[ProtoMember(15, Name = "balanceInUsd")]
		public long BalanceInUsd
		{
			get
			{
				return __pbn__BalanceInUsd.GetValueOrDefault();
			}
			set
			{
				__pbn__BalanceInUsd = value;
			}
		}

		public bool ShouldSerializeBalanceInUsd()
		{
			return __pbn__BalanceInUsd.HasValue;
		}

		public void ResetBalanceInUsd()
		{
			__pbn__BalanceInUsd = null;
		}

		[ProtoMember(16, Name = "plantStatus")]
		[DefaultValue(ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN)]
		public ProtoCHPlantStatus PlantStatus
		{
			get
			{
				// Example: with field 16 absent this yields PLANT_STATUS_UNKNOWN and
				// ShouldSerializePlantStatus is false. Setting PLANT_STATUS_UNKNOWN explicitly
				// returns the same value, but the flag becomes true, so it is written.
				ProtoCHPlantStatus? protoCHPlantStatus = __pbn__PlantStatus;
				if (!protoCHPlantStatus.HasValue)
				{
					return ProtoCHPlantStatus.PLANT_STATUS_UNKNOWN;
				}
				return protoCHPlantStatus.GetValueOrDefault();
			}
			set
			{
				__pbn__PlantStatus = value;
			}
		}

		public bool ShouldSerializePlantStatus()
		{
			return __pbn__PlantStatus.HasValue;
		}

		public void ResetPlantStatus()
		{
			__pbn__PlantStatus = null;
		}

		[ProtoMember(17, Name = "managerBonus")]
		public long ManagerBonus
		{
			get
			{
				return __pbn__ManagerBonus.GetValueOrDefault();
			}
			set
			{
				__pbn__ManagerBonus = value;
			}
		}

		public bool ShouldSerializeManagerBonus()
		{
			return __pbn__ManagerBonus.HasValue;
		}

		public void ResetManagerBonus()
		{
			__pbn__ManagerBonus = null;
		}

		[ProtoMember(18, Name = "ibBonus")]
		public long IbBonus
		{
			get
			{
				return __pbn__IbBonus.GetValueOrDefault();
			}
			set
			{
				__pbn__IbBonus = value;
			}
		}

		public bool ShouldSerializeIbBonus()
		{
			return __pbn__IbBonus.HasValue;
		}

		public void ResetIbBonus()
		{
			__pbn__IbBonus = null;
		}

		[ProtoMember(19, Name = "utcCreateTimestamp")]
		public long UtcCreateTimestamp
		{
			get
			{
				return __pbn__UtcCreateTimestamp.GetValueOrDefault();
			}
			set
			{
				__pbn__UtcCreateTimestamp = value;
			}
		}

		public bool ShouldSerializeUtcCreateTimestamp()
		{
			return __pbn__UtcCreateTimestamp.HasValue;
		}

		public void ResetUtcCreateTimestamp()
		{
			__pbn__UtcCreateTimestamp = null;
		}

		[ProtoMember(20, Name = "limitedRisk")]
		public bool LimitedRisk
		{
			get
			{
				return __pbn__LimitedRisk.GetValueOrDefault();
			}
			set
			{
				__pbn__LimitedRisk = value;
			}
		}

		public bool ShouldSerializeLimitedRisk()
		{
			return __pbn__LimitedRisk.HasValue;
		}

		public void ResetLimitedRisk()
		{
			__pbn__LimitedRisk = null;
		}

		[ProtoMember(21, Name = "accountAccessRights")]
		[DefaultValue(ProtoCHTraderAccountAccessRights.FULL_ACCESS)]
		public ProtoCHTraderAccountAccessRights AccountAccessRights
		{
			get
			{
				return __pbn__AccountAccessRights.GetValueOrDefault();
			}
			set
			{
				__pbn__AccountAccessRights = value;
			}
		}

		public bool ShouldSerializeAccountAccessRights()
		{
			return __pbn__AccountAccessRights.HasValue;
		}

		public void ResetAccountAccessRights()
		{
			__pbn__AccountAccessRights = null;
		}

		[ProtoMember(22, Name = "groupEnabled")]
		[DefaultValue(true)]
		public bool GroupEnabled
		{
			get
			{
				// Falls back to true when unset, unlike the other optional bools, which default to
				// false. As a result, ResetGroupEnabled turns a stored false back into true.
				bool? flag = __pbn__GroupEnabled;
				if (!flag.HasValue)
				{
					return true;
				}
				return flag.GetValueOrDefault();
			}
			set
			{
				__pbn__GroupEnabled = value;
			}
		}

		public bool ShouldSerializeGroupEnabled()
		{
			return __pbn__GroupEnabled.HasValue;
		}

		public void ResetGroupEnabled()
		{
			__pbn__GroupEnabled = null;
		}

		[ProtoMember(23, Name = "accountStatus")]
		[DefaultValue(ProtoCHCtidTraderAccountStatus.CTID_TRADER_ACCOUNT_STATUS_DELETED)]
		public ProtoCHCtidTraderAccountStatus AccountStatus
		{
			get
			{
				// An unset value reads as CTID_TRADER_ACCOUNT_STATUS_DELETED, so a message lacking
				// field 23 looks like a deleted account to any caller that does not check
				// ShouldSerializeAccountStatus first.
				ProtoCHCtidTraderAccountStatus? protoCHCtidTraderAccountStatus = __pbn__AccountStatus;
				if (!protoCHCtidTraderAccountStatus.HasValue)
				{
					return ProtoCHCtidTraderAccountStatus.CTID_TRADER_ACCOUNT_STATUS_DELETED;
				}
				return protoCHCtidTraderAccountStatus.GetValueOrDefault();
			}
			set
			{
				__pbn__AccountStatus = value;
			}
		}

		public bool ShouldSerializeAccountStatus()
		{
			return __pbn__AccountStatus.HasValue;
		}

		public void ResetAccountStatus()
		{
			__pbn__AccountStatus = null;
		}

		[ProtoMember(24, Name = "swapFree")]
		public bool SwapFree
		{
			get
			{
				return __pbn__SwapFree.GetValueOrDefault();
			}
			set
			{
				__pbn__SwapFree = value;
			}
		}

		public bool ShouldSerializeSwapFree()
		{
			return __pbn__SwapFree.HasValue;
		}

		public void ResetSwapFree()
		{
			__pbn__SwapFree = null;
		}

		[ProtoMember(25, Name = "binaryOptionEnabled")]
		[DefaultValue(false)]
		public bool BinaryOptionEnabled
		{
			get
			{
				// For this member, GetValueOrDefault's false agrees with the DefaultValue(false)
				// attribute, so unset and explicit false read the same; only
				// ShouldSerializeBinaryOptionEnabled separates them.
				return __pbn__BinaryOptionEnabled.GetValueOrDefault();
			}
			set
			{
				__pbn__BinaryOptionEnabled = value;
			}
		}

		public bool ShouldSerializeBinaryOptionEnabled()
		{
			return __pbn__BinaryOptionEnabled.HasValue;
		}

		public void ResetBinaryOptionEnabled()
		{
			__pbn__BinaryOptionEnabled = null;
		}

		[ProtoMember(26, Name = "leverageInCents")]
		public int LeverageInCents
		{
			get
			{
				return __pbn__LeverageInCents.GetValueOrDefault();
			}
			set
			{
				__pbn__LeverageInCents = value;
			}
		}

		public bool ShouldSerializeLeverageInCents()
		{
			return __pbn__LeverageInCents.HasValue;
		}

		public void ResetLeverageInCents()
		{
			__pbn__LeverageInCents = null;
		}

		/// <summary>
		/// Optional here (tag 27), although ProtoCHCtidProfile makes its own UserId required; unset
		/// reads as 0.
		/// </summary>
		[ProtoMember(27, Name = "userId")]
		public long UserId
		{
			get
			{
				return __pbn__UserId.GetValueOrDefault();
			}
			set
			{
				__pbn__UserId = value;
			}
		}

		public bool ShouldSerializeUserId()
		{
			return __pbn__UserId.HasValue;
		}

		public void ResetUserId()
		{
			__pbn__UserId = null;
		}

		/// <summary>
		/// Explicit interface implementation, reachable only through IExtensible; it returns the
		/// lazily created unknown-field store.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public void Log(IProtoLogBuilder builder)
		{
			// Members are logged in alphabetical order, not tag order. Balance and BalanceInUsd
			// use SecureProperty, and the two timestamps use TimestampProperty. Optional members
			// pass their ShouldSerialize result alongside the value, so the builder sees unset and
			// default as different, while the required members are passed without one.
			builder.Property(AccountAccessRights, ShouldSerializeAccountAccessRights(), "AccountAccessRights").Property(AccountSlEquityThreshold, ShouldSerializeAccountSlEquityThreshold(), "AccountSlEquityThreshold").Property(AccountStatus, ShouldSerializeAccountStatus(), "AccountStatus")
				.SecureProperty(Balance, ShouldSerializeBalance(), "Balance")
				.SecureProperty(BalanceInUsd, ShouldSerializeBalanceInUsd(), "BalanceInUsd")
				.Property(BinaryOptionEnabled, ShouldSerializeBinaryOptionEnabled(), "BinaryOptionEnabled")
				.Property(BrokerName, "BrokerName")
				.Property(BrokerTitle, "BrokerTitle")
				.Property(CtidTraderAccountId, "CtidTraderAccountId")
				.Property(Deleted, ShouldSerializeDeleted(), "Deleted")
				.Property(DepositCurrency, "DepositCurrency")
				.Property(GroupEnabled, ShouldSerializeGroupEnabled(), "GroupEnabled")
				.Property(IbBonus, ShouldSerializeIbBonus(), "IbBonus")
				.Property(Leverage, ShouldSerializeLeverage(), "Leverage")
				.Property(LeverageInCents, ShouldSerializeLeverageInCents(), "LeverageInCents")
				.Property(LimitedRisk, ShouldSerializeLimitedRisk(), "LimitedRisk")
				.Property(Live, "Live")
				.Property(ManagerBonus, ShouldSerializeManagerBonus(), "ManagerBonus")
				.Property(Online, ShouldSerializeOnline(), "Online")
				.Property(PlantId, "PlantId")
				.Property(PlantStatus, ShouldSerializePlantStatus(), "PlantStatus")
				.Property(SwapFree, ShouldSerializeSwapFree(), "SwapFree")
				.Property(TraderAccountType, ShouldSerializeTraderAccountType(), "TraderAccountType")
				.Property(TraderLogin, "TraderLogin")
				.TimestampProperty(TraderRegistrationTimestamp, ShouldSerializeTraderRegistrationTimestamp(), "TraderRegistrationTimestamp")
				.Property(UserId, ShouldSerializeUserId(), "UserId")
				.TimestampProperty(UtcCreateTimestamp, ShouldSerializeUtcCreateTimestamp(), "UtcCreateTimestamp");
		}
	}
}
