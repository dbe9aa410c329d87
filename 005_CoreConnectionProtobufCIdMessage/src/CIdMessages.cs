/*
 * Defines protobuf-net message contracts for a request/response protocol: fetching GUI settings
 * and their version, listing environments for a user, creating a trader account, and confirming an
 * agreement. Every class follows the same pattern. Field 1 is a PayloadType that defaults to the
 * class's own message type and is exposed as a uint through IHasPayloadType. Optional fields keep
 * a nullable backing field with ShouldSerialize/Reset methods, so "absent" stays distinct from
 * "default". Log sends a chosen subset of fields to an IProtoLogBuilder, sometimes only lengths or
 * counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
#pragma warning disable CS1591

	/// <summary>
	/// Response carrying a settings blob with its version, region, settings type, broker name and a
	/// zipped flag. CurrentVersion and Settings are required plain auto-properties, so they have no
	/// absent state and are written as they stand, null included.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDGetGuiSettingsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		/// <summary>
		/// When nothing was assigned, the getter falls back to CID_GET_GUI_SETTINGS_RES, so a fresh
		/// instance already reports its own type. ShouldSerializePayloadType stays false until a
		/// value is set, so field 1 is left out of the output. A reader using this contract then
		/// gets the same default back.
		/// </summary>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GET_GUI_SETTINGS_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_GUI_SETTINGS_RES;
			set => __pbn__PayloadType = value;
		}
		/// <summary>
		/// protobuf-net calls ShouldSerialize&lt;Name&gt; to decide whether to write the member.
		/// Assigning a value equal to the default still makes it return true, so that value is
		/// written explicitly. Reset is the only way back to "absent" other than assigning null to
		/// a nullable-typed property.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		/// <summary>
		/// Null means the field was not received or not set. The public getter hides that behind
		/// the default, so check presence with ShouldSerializePayloadType rather than comparing
		/// values.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(2, Name = "currentVersion", IsRequired = true)]
		public string CurrentVersion { get; set; }

		[ProtoMember(3, Name = "settings", IsRequired = true)]
		public byte[] Settings { get; set; }

		[ProtoMember(4, Name = "regionId")]
		public long RegionId
		{
			// An absent region reads as 0. A region explicitly set to 0 reads the same, and only
			// ShouldSerializeRegionId tells the two cases apart.
			get => __pbn__RegionId ?? 0;
			set => __pbn__RegionId = value;
		}
		public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
		public void ResetRegionId() => __pbn__RegionId = null;
		private long? __pbn__RegionId;

		[ProtoMember(5, Name = "settingsType")]
		[DefaultValue(ProtoCIDGuiSettingsType.GENERAL)]
		public ProtoCIDGuiSettingsType SettingsType
		{
			get => __pbn__SettingsType ?? ProtoCIDGuiSettingsType.GENERAL;
			set => __pbn__SettingsType = value;
		}
		public bool ShouldSerializeSettingsType() => __pbn__SettingsType != null;
		public void ResetSettingsType() => __pbn__SettingsType = null;
		private ProtoCIDGuiSettingsType? __pbn__SettingsType;

		[ProtoMember(6, Name = "brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			// Assigning null here has the same effect as ResetBrokerName: the getter returns ""
			// and the field is not serialized.
			get => __pbn__BrokerName ?? "";
			set => __pbn__BrokerName = value;
		}
		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
		public void ResetBrokerName() => __pbn__BrokerName = null;
		private string __pbn__BrokerName;

		[ProtoMember(7, Name = "isZipped")]
		[DefaultValue(false)]
		public bool IsZipped
		{
			// This class only stores the flag and does nothing to Settings based on it.
			// Interpreting the bytes is up to the code that reads the message.
			get => __pbn__IsZipped ?? false;
			set => __pbn__IsZipped = value;
		}
		public bool ShouldSerializeIsZipped() => __pbn__IsZipped != null;
		public void ResetIsZipped() => __pbn__IsZipped = null;
		private bool? __pbn__IsZipped;

		/// <summary>
		/// Holds fields read from the wire that this contract does not declare, so they are carried
		/// along if the object is serialized again. Extensible.GetExtensionObject creates the store
		/// lazily, only when createIfMissing is true.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Exposes the enum as its underlying numeric value for code that routes messages by number
		/// without knowing the concrete type.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// Optional fields pass their ShouldSerialize result so the logger can tell absent from
		/// default. Settings is logged only as its length, and the null-conditional turns a null
		/// array into a null length instead of throwing. Example: a 2048-byte blob logs as 2048
		/// under "Settings.Length (bytes)".
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
				.Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
				.Property(SettingsType, nameof(SettingsType))
				.Property(Settings?.Length, nameof(Settings) + ".Length (bytes)")
				.Property(CurrentVersion, nameof(CurrentVersion));
		}
	}
	/// <summary>
	/// Request for the current settings version of a broker and settings type. Both are required;
	/// ClientIp is an optional, obsolete string.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDGuiSettingsVersionReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GUI_SETTINGS_VERSION_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GUI_SETTINGS_VERSION_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(2, Name = "brokerName", IsRequired = true)]
		public string BrokerName { get; set; }

		/// <summary>
		/// Required and not nullable, so an instance that never had this set writes the enum's zero
		/// value.
		/// </summary>
		[ProtoMember(3, Name = "settingsType", IsRequired = true)]
		public ProtoCIDGuiSettingsType SettingsType { get; set; }

		[ProtoMember(4, Name = "clientIp")]
		[DefaultValue("")]
		[Obsolete]
		public string ClientIp
		{
			get => __pbn__ClientIp ?? "";
			set => __pbn__ClientIp = value;
		}
		public bool ShouldSerializeClientIp() => __pbn__ClientIp != null;
		public void ResetClientIp() => __pbn__ClientIp = null;
		private string __pbn__ClientIp;

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// ClientIp is logged with its presence flag, so an unset address appears as absent rather
		/// than as "".
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(BrokerName, nameof(BrokerName))
				.Property(ClientIp, ShouldSerializeClientIp(), nameof(ClientIp))
				.Property(SettingsType, nameof(SettingsType));
		}
	}
	/// <summary>
	/// Version-only counterpart of ProtoCIDGetGuiSettingsRes, without Settings and IsZipped. Its
	/// field numbers differ (regionId is 3 here and 4 there, settingsType 4 versus 5), so bytes of
	/// one type do not decode field-for-field as the other.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDGuiSettingsVersionRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GUI_SETTINGS_VERSION_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GUI_SETTINGS_VERSION_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(2, Name = "currentVersion", IsRequired = true)]
		public string CurrentVersion { get; set; }

		[ProtoMember(3, Name = "regionId")]
		public long RegionId
		{
			get => __pbn__RegionId ?? 0;
			set => __pbn__RegionId = value;
		}
		public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
		public void ResetRegionId() => __pbn__RegionId = null;
		private long? __pbn__RegionId;

		[ProtoMember(4, Name = "settingsType")]
		[DefaultValue(ProtoCIDGuiSettingsType.GENERAL)]
		public ProtoCIDGuiSettingsType SettingsType
		{
			// An absent settings type reads as GENERAL, the same fallback as in
			// ProtoCIDGetGuiSettingsRes.
			get => __pbn__SettingsType ?? ProtoCIDGuiSettingsType.GENERAL;
			set => __pbn__SettingsType = value;
		}
		public bool ShouldSerializeSettingsType() => __pbn__SettingsType != null;
		public void ResetSettingsType() => __pbn__SettingsType = null;
		private ProtoCIDGuiSettingsType? __pbn__SettingsType;

		[ProtoMember(5, Name = "brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			get => __pbn__BrokerName ?? "";
			set => __pbn__BrokerName = value;
		}
		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
		public void ResetBrokerName() => __pbn__BrokerName = null;
		private string __pbn__BrokerName;

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// Only CurrentVersion reaches the log; region, settings type and broker name are set but
		/// never logged.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(CurrentVersion, nameof(CurrentVersion));
		}
	}
	/// <summary>
	/// Request naming the user whose environments are wanted.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDManagerGetEnvironmentsWithAccountsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_ENV_WITH_ACCOUNT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_ENV_WITH_ACCOUNT_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Required long with no nullable backing, so a request built without setting it sends 0.
		/// </summary>
		[ProtoMember(2, Name = "userId", IsRequired = true)]
		public long UserId { get; set; }

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(UserId, nameof(UserId));
		}
	}
	/// <summary>
	/// Response listing environment names as a repeated string field.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDManagerGetEnvironmentsWithAccountsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_ENV_WITH_ACCOUNT_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_ENV_WITH_ACCOUNT_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// The list is get-only and created with the object, so it is never null. During
		/// deserialization protobuf-net adds entries to this existing instance, and an empty list
		/// writes no field 2 entries at all.
		/// </summary>
		[ProtoMember(2, Name = "environment")]
		public List<string> Environment { get; } = new List<string>();
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// Only the number of entries is logged, not the names, through
		/// ListPropertyOptions.LogCount.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.ListProperty(Environment, nameof(Environment), ListPropertyOptions.LogCount);
		}
	}
	/// <summary>
	/// Request to create a trader account. Nine fields are required; the rest are optional, and
	/// several of those are obsolete but still on the contract.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDCreateTraderAccountReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoCreateAccountReq
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(2, Name = "plantId", IsRequired = true)]
		public string PlantId { get; set; }

		[ProtoMember(3, Name = "brokerName", IsRequired = true)]
		public string BrokerName { get; set; }

		[ProtoMember(4, Name = "leverageInCents", IsRequired = true)]
		public int LeverageInCents { get; set; }

		[ProtoMember(5, Name = "currency", IsRequired = true)]
		public string Currency { get; set; }

		/// <summary>
		/// Field 6 remains for compatibility as an integer deposit. The fractional amount travels
		/// in field 21 as DepositAmount, and both can be present at once, since nothing here clears
		/// one when the other is set.
		/// </summary>
		[ProtoMember(6, Name = "deposit")]
		[Obsolete]
		public long Deposit
		{
			get => __pbn__Deposit ?? default;
			set => __pbn__Deposit = value;
		}
		public bool ShouldSerializeDeposit() => __pbn__Deposit != null;
		public void ResetDeposit() => __pbn__Deposit = null;
		private long? __pbn__Deposit;

		[ProtoMember(7, Name = "accountType", IsRequired = true)]
		public ProtoCHTraderAccountType AccountType { get; set; }

		[ProtoMember(8, Name = "totalMarginCalculationType", IsRequired = true)]
		public ProtoCHTotalMarginCalculationType TotalMarginCalculationType { get; set; }

		[ProtoMember(9, Name = "isLive")]
		public bool IsLive
		{
			// An absent flag reads as false, the default for bool. Use ShouldSerializeIsLive to
			// know whether a false value was actually sent.
			get => __pbn__IsLive ?? default;
			set => __pbn__IsLive = value;
		}
		public bool ShouldSerializeIsLive() => __pbn__IsLive != null;
		public void ResetIsLive() => __pbn__IsLive = null;
		private bool? __pbn__IsLive;

		[ProtoMember(10, Name = "swapFree")]
		public bool SwapFree
		{
			get => __pbn__SwapFree ?? default;
			set => __pbn__SwapFree = value;
		}
		public bool ShouldSerializeSwapFree() => __pbn__SwapFree != null;
		public void ResetSwapFree() => __pbn__SwapFree = null;
		private bool? __pbn__SwapFree;

		[ProtoMember(11, Name = "name")]
		[DefaultValue("")]
		[Obsolete]
		public string Name
		{
			get => __pbn__Name ?? "";
			set => __pbn__Name = value;
		}
		public bool ShouldSerializeName() => __pbn__Name != null;
		public void ResetName() => __pbn__Name = null;
		private string __pbn__Name;

		[ProtoMember(12, Name = "lastName")]
		[DefaultValue("")]
		[Obsolete]
		public string LastName
		{
			get => __pbn__LastName ?? "";
			set => __pbn__LastName = value;
		}
		public bool ShouldSerializeLastName() => __pbn__LastName != null;
		public void ResetLastName() => __pbn__LastName = null;
		private string __pbn__LastName;

		[ProtoMember(13, Name = "countryIsoCode")]
		[DefaultValue("")]
		[Obsolete]
		public string CountryIsoCode
		{
			get => __pbn__CountryIsoCode ?? "";
			set => __pbn__CountryIsoCode = value;
		}
		public bool ShouldSerializeCountryIsoCode() => __pbn__CountryIsoCode != null;
		public void ResetCountryIsoCode() => __pbn__CountryIsoCode = null;
		private string __pbn__CountryIsoCode;

		[ProtoMember(14, Name = "email")]
		[DefaultValue("")]
		[Obsolete]
		public string Email
		{
			get => __pbn__Email ?? "";
			set => __pbn__Email = value;
		}
		public bool ShouldSerializeEmail() => __pbn__Email != null;
		public void ResetEmail() => __pbn__Email = null;
		private string __pbn__Email;

		[ProtoMember(15, Name = "phoneNumber")]
		[DefaultValue("")]
		[Obsolete]
		public string PhoneNumber
		{
			get => __pbn__PhoneNumber ?? "";
			set => __pbn__PhoneNumber = value;
		}
		public bool ShouldSerializePhoneNumber() => __pbn__PhoneNumber != null;
		public void ResetPhoneNumber() => __pbn__PhoneNumber = null;
		private string __pbn__PhoneNumber;

		/// <summary>
		/// An absent value reads as FULL_ACCESS rather than the enum's zero value, and it is not
		/// serialized unless set.
		/// </summary>
		[ProtoMember(16, Name = "accessRights")]
		[DefaultValue(ProtoCHTraderAccountAccessRights.FULL_ACCESS)]
		public ProtoCHTraderAccountAccessRights AccessRights
		{
			get => __pbn__AccessRights ?? ProtoCHTraderAccountAccessRights.FULL_ACCESS;
			set => __pbn__AccessRights = value;
		}
		public bool ShouldSerializeAccessRights() => __pbn__AccessRights != null;
		public void ResetAccessRights() => __pbn__AccessRights = null;
		private ProtoCHTraderAccountAccessRights? __pbn__AccessRights;

		[ProtoMember(17, Name = "frenchRisk")]
		[Obsolete]
		public bool FrenchRisk
		{
			get => __pbn__FrenchRisk ?? default;
			set => __pbn__FrenchRisk = value;
		}
		public bool ShouldSerializeFrenchRisk() => __pbn__FrenchRisk != null;
		public void ResetFrenchRisk() => __pbn__FrenchRisk = null;
		private bool? __pbn__FrenchRisk;

		/// <summary>
		/// Required and not nullable, so an unset group goes out as 0.
		/// </summary>
		[ProtoMember(18, Name = "groupId", IsRequired = true)]
		public long GroupId { get; set; }

		[ProtoMember(19, Name = "environment")]
		[DefaultValue("")]
		public string Environment
		{
			get => __pbn__Environment ?? "";
			set => __pbn__Environment = value;
		}
		public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
		public void ResetEnvironment() => __pbn__Environment = null;
		private string __pbn__Environment;

		/// <summary>
		/// Field numbering continues at 21 after environment's 19, so any new field must take a
		/// number not already used in this class.
		/// </summary>
		[ProtoMember(21, Name = "depositAmount")]
		public double DepositAmount
		{
			get => __pbn__DepositAmount ?? default;
			set => __pbn__DepositAmount = value;
		}
		public bool ShouldSerializeDepositAmount() => __pbn__DepositAmount != null;
		public void ResetDepositAmount() => __pbn__DepositAmount = null;
		private double? __pbn__DepositAmount;

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// Logs every field, obsolete ones included, in alphabetical order. Optional fields pass
		/// their presence flag and required fields do not, so a required field always appears even
		/// at its default value.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(AccessRights, ShouldSerializeAccessRights(), nameof(AccessRights))
				.Property(AccountType, nameof(AccountType))
				.Property(BrokerName, nameof(BrokerName))
				.Property(CountryIsoCode, ShouldSerializeCountryIsoCode(), nameof(CountryIsoCode))
				.Property(Currency, nameof(Currency))
				.Property(Deposit, ShouldSerializeDeposit(), nameof(Deposit))
				.Property(DepositAmount, ShouldSerializeDepositAmount(), nameof(DepositAmount))
				.Property(Email, ShouldSerializeEmail(), nameof(Email))
				.Property(FrenchRisk, ShouldSerializeFrenchRisk(), nameof(FrenchRisk))
				.Property(GroupId, nameof(GroupId))
				.Property(IsLive, ShouldSerializeIsLive(), nameof(IsLive))
				.Property(LastName, ShouldSerializeLastName(), nameof(LastName))
				.Property(LeverageInCents, nameof(LeverageInCents))
				.Property(Name, ShouldSerializeName(), nameof(Name))
				.Property(PhoneNumber, ShouldSerializePhoneNumber(), nameof(PhoneNumber))
				.Property(PlantId, nameof(PlantId))
				.Property(SwapFree, ShouldSerializeSwapFree(), nameof(SwapFree))
				.Property(TotalMarginCalculationType, nameof(TotalMarginCalculationType));
		}
	}
	/// <summary>
	/// Response returning the created account and an optional auth token.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDCreateTraderAccountRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Required but a plain reference, so it can still be null in memory. Log guards against
		/// that case.
		/// </summary>
		[ProtoMember(2, Name = "ctidTraderAccount", IsRequired = true)]
		public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

		[ProtoMember(3, Name = "authToken")]
		[DefaultValue("")]
		public string AuthToken
		{
			get => __pbn__AuthToken ?? "";
			set => __pbn__AuthToken = value;
		}
		public bool ShouldSerializeAuthToken() => __pbn__AuthToken != null;
		public void ResetAuthToken() => __pbn__AuthToken = null;
		private string __pbn__AuthToken;

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		/// <summary>
		/// AuthToken's getter substitutes "" when the token is absent, so reading Length does not
		/// throw, and only the token's length is logged. TraderLogin falls back to 0 with a
		/// presence flag of false when CtidTraderAccount is null, and nameof yields just
		/// "TraderLogin" as the label.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger
				.Property(AuthToken.Length, nameof(AuthToken) + ".Length")
				.Property(CtidTraderAccount?.TraderLogin ?? 0, CtidTraderAccount != null, nameof(CtidTraderAccount.TraderLogin));
		}
	}
	/// <summary>
	/// Request recording that the user accepted an agreement of a given type.
	/// </summary>
	[ProtoContract()]
	public class ProtoCIDSetAgreementConfirmationReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_AGREEMENT_CONFIRMATION_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// The initializer makes a new request carry CTRADER_EULA unless another type is assigned.
		/// Because the field is required, it is written even when left at that value.
		/// </summary>
		[ProtoMember(2, Name = "agreementType", IsRequired = true)]
		public ProtoCIDAgreementType AgreementType { get; set; } = ProtoCIDAgreementType.CTRADER_EULA;
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.Property(AgreementType, nameof(AgreementType));
		}
	}


#pragma warning restore CS1591
}
