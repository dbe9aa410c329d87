/*
 * Defines protobuf-net message contracts for server gateway traffic: trader eviction, reading and
 * updating price filter settings, listing proxies and trader sessions, and events for settings
 * changes, proxy connect and disconnect, and trader logon and logout. Every class has field 1,
 * payloadType, which falls back to the class's own enum member and goes on the wire only when set
 * explicitly. Each class exposes that value as a uint through IHasPayloadType so shared code can
 * route messages by number. Message bodies start at field 2. The classes that implement
 * ILoggableProtoObject pass their body fields to an IProtoLogBuilder, and the ones that don't have
 * no body to log.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common {
	/// <summary>
	/// Server gateway request to evict trader
	/// </summary>
	[ProtoContract()]
	public class ProtoEvictTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
		/// <summary>
		/// Holds fields read from incoming bytes that this contract does not declare, so
		/// protobuf-net can keep them and write them back when the message is serialized again. It
		/// stays null until something asks for it with createIfMissing true.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Null means never set. The getter then reports PROTO_EVICT_TRADER_REQ and
		/// ShouldSerializePayloadType returns false. A freshly built message therefore leaves field
		/// 1 off the wire, and a reader of this class still gets the same constant through its own
		/// fallback.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		/// <summary>
		/// Keep this DefaultValue and the getter's fallback the same constant, or an unset field
		/// would mean different things to the attribute and to the code reading the property.
		/// </summary>
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_EVICT_TRADER_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EVICT_TRADER_REQ;
			set => __pbn__PayloadType = value;
		}
		/// <summary>
		/// protobuf-net finds this method by its name and calls it before writing field 1.
		/// Assigning any value makes it true, even the default constant, and then the field is
		/// written.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		/// <summary>
		/// Returns the property to its unset state, so the getter falls back to the default
		/// constant and field 1 is omitted again.
		/// </summary>
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// IsRequired makes protobuf-net write traderId even when it is 0. The receiver gets an
		/// explicit value rather than a missing field.
		/// </summary>
		[ProtoMember(2, Name="traderId", IsRequired = true)]
		public ulong TraderId { get; set; }

		/// <summary>
		/// Only TraderId is handed to the builder. The payload type is not logged.
		/// </summary>
		public void Log(IProtoLogBuilder builder) {
			builder.Property(TraderId, nameof(TraderId));
		}

		/// <summary>
		/// This is an explicit interface implementation, so callers see it only through an
		/// IHasPayloadType reference. It reads through the getter, which means an unset field still
		/// yields this class's constant cast to its numeric value.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway response to evict trader
	/// </summary>
	[ProtoContract()]
	public class ProtoEvictTraderRes : IExtensible, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Uses the same unset-means-default scheme with PROTO_EVICT_TRADER_RES. The response has
		/// no body, so an instance whose payload type was never set and that has no extension data
		/// serializes to an empty message.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_EVICT_TRADER_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EVICT_TRADER_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	///  Server gateway to request filters settings by symbol
	/// </summary>
	[ProtoContract()]
	public class ProtoPriceFiltersSettingsReq : IExtensible, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The only field is payloadType. Nothing in the request narrows which symbols are asked
		/// about, and the reply arrives as the list in ProtoPriceFiltersSettingsRes.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	///  Server gateway response filters settings by symbol request
	/// </summary>
	[ProtoContract()]
	public class ProtoPriceFiltersSettingsRes : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// Logs the list with no ListPropertyOptions, unlike the proxy and session list responses
		/// below, which pass CountOnly.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.ListProperty(FiltersSettingsBySymbol, nameof(FiltersSettingsBySymbol));
		}

		/// <summary>
		/// Getter-only and created with the object, so it is never null. Senders fill it with Add,
		/// and on read protobuf-net appends each repeated field 2 entry to this same list. An empty
		/// list writes nothing, and the receiver then sees an empty list, not null.
		/// </summary>
		[ProtoMember(2, Name="filtersSettingsBySymbol")]
		public List<ProtoFiltersSettingsBySymbol> FiltersSettingsBySymbol { get; } = new List<ProtoFiltersSettingsBySymbol>();

	}

	/// <summary>
	/// Server gateway request to update filters settings by symbol
	/// </summary>
	[ProtoContract()]
	public class ProtoUpdatePriceFiltersSettingsReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Uses the same unset-means-default payload type scheme, here with
		/// PROTO_PRICE_FILTERS_SETTINGS_UPDATE_REQ.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_UPDATE_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_UPDATE_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Holds a single ProtoFiltersSettingsBySymbol rather than a list, so each update request
		/// carries one entry. The property starts null and nothing here assigns it, so the sender
		/// must set it before serializing.
		/// </summary>
		[ProtoMember(2, Name="filtersSettingsBySymbol", IsRequired = true)]
		public ProtoFiltersSettingsBySymbol FiltersSettingsBySymbol { get; set; }

		/// <summary>
		/// Passes the whole nested entry to the builder under one property name.
		/// </summary>
		public void Log(IProtoLogBuilder builder) {
			builder.Property(FiltersSettingsBySymbol, nameof(FiltersSettingsBySymbol));
		}

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway response to update filters settings by symbol
	/// </summary>
	[ProtoContract()]
	public class ProtoUpdatePriceFiltersSettingsRes : IExtensible, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The response has no body, so its payload type is its whole content.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_UPDATE_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_UPDATE_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway notify settings changed
	/// </summary>
	[ProtoContract()]
	public class ProtoPriceFiltersSettingsChangedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		/// <summary>
		/// Unlike the request and response pairs, this event type has no matching request class in
		/// this namespace.
		/// </summary>
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_CHANGED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PRICE_FILTERS_SETTINGS_CHANGED_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Uses the same field number, name and type as the body of
		/// ProtoUpdatePriceFiltersSettingsReq, so both messages share one wire layout for their
		/// content.
		/// </summary>
		[ProtoMember(2, Name="filtersSettingsBySymbol", IsRequired = true)]
		public ProtoFiltersSettingsBySymbol FiltersSettingsBySymbol { get; set; }

		/// <summary>
		/// Logs the nested entry the same way the update request does.
		/// </summary>
		public void Log(IProtoLogBuilder builder) {
			builder.Property(FiltersSettingsBySymbol, nameof(FiltersSettingsBySymbol));
		}

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway connect proxy event
	/// </summary>
	[ProtoContract()]
	public class ProtoProxyConnectedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PROXY_CONNECTED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_CONNECTED_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// The connect event carries the full ProtoProxyInfo, while the disconnect event below
		/// carries only a ProxyId string. A handler can match the two events only if the identifier
		/// in ProxyInfo agrees with that string.
		/// </summary>
		[ProtoMember(2, Name="proxyInfo", IsRequired = true)]
		public ProtoProxyInfo ProxyInfo { get; set; }

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// Passes the nested info object whole to the builder.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.Property(ProxyInfo, nameof(ProxyInfo));
		}

	}

	/// <summary>
	/// Server gateway disconnect proxy event
	/// </summary>
	[ProtoContract()]
	public class ProtoProxyDisconnectedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PROXY_DISCONNECTED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_DISCONNECTED_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Only the identifier is sent on disconnect. The property starts null, so the sender has
		/// to assign it.
		/// </summary>
		[ProtoMember(2, Name="proxyId", IsRequired = true)]
		public string ProxyId { get; set; }

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.Property(ProxyId, nameof(ProxyId));
		}

	}

	/// <summary>
	/// Server gateway request to request for proxy info list
	/// </summary>
	[ProtoContract()]
	public class ProtoProxyInfoListReq : IExtensible, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The only field is payloadType. The reply comes back as ProtoProxyInfoListRes.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway response for proxy info list
	/// </summary>
	[ProtoContract()]
	public class ProtoProxyInfoListRes : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_PROXY_INFO_LIST_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// Passes ListPropertyOptions.CountOnly for this list, where ProtoPriceFiltersSettingsRes
		/// passes no option.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.ListProperty(ProxyInfo, nameof(ProxyInfo), ListPropertyOptions.CountOnly);
		}

		/// <summary>
		/// Works like the filters settings list: it is never null, entries are appended on read,
		/// and field 2 repeats once per element.
		/// </summary>
		[ProtoMember(2, Name="proxyInfo")]
		public List<ProtoProxyInfo> ProxyInfo { get; } = new List<ProtoProxyInfo>();

	}

	/// <summary>
	/// Server gateway trader logon event
	/// </summary>
	[ProtoContract()]
	public class ProtoTraderLogonEvent : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LOGON_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LOGON_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// On the wire only the number 2 identifies this field. The C# property can be renamed
		/// freely, but the number must stay the same for existing peers.
		/// </summary>
		[ProtoMember(2, Name="tradeSessionInfo", IsRequired = true)]
		public ProtoTraderSessionInfo TradeSessionInfo { get; set; }

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// Logs the nested session info object as one property.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.Property(TradeSessionInfo, nameof(TradeSessionInfo));
		}

	}

	/// <summary>
	/// Server gateway trader logout event
	/// </summary>
	[ProtoContract()]
	public class ProtoTraderLogoutEvent : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LOGOUT_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LOGOUT_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Required, so a SessionId of 0 is still written and always reaches the receiver.
		/// </summary>
		[ProtoMember(2, Name="sessionId", IsRequired = true)]
		public ulong SessionId { get; set; }

		/// <summary>
		/// Optional through a nullable backing field. A new event with only SessionId = 5 reads
		/// TraderId as 0, ShouldSerializeTraderId returns false, and field 3 is not written.
		/// Assigning 0 explicitly makes it true and writes 0, so "unset" and "zero" stay distinct
		/// on the wire.
		/// </summary>
		private ulong? __pbn__TraderId;
		[ProtoMember(3, Name="traderId", IsRequired = false)]
		public ulong TraderId {
			get => __pbn__TraderId ?? default(ulong);
			set => __pbn__TraderId = value;
		}
		public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
		public void ResetTraderId() => __pbn__TraderId = null;

		/// <summary>
		/// Has the same nullable scheme as TraderId. Unset reads as false but is not sent, while an
		/// explicit false is sent as field 4.
		/// </summary>
		private bool? __pbn__IsOnline;
		[ProtoMember(4, Name="isOnline", IsRequired = false)]
		public bool IsOnline {
			get => __pbn__IsOnline ?? default(bool);
			set => __pbn__IsOnline = value;
		}
		public bool ShouldSerializeIsOnline() => __pbn__IsOnline != null;
		public void ResetIsOnline() => __pbn__IsOnline = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// SessionId is always logged. IsOnline and TraderId are each passed with their
		/// ShouldSerialize result, so the builder learns whether the value was actually set or is
		/// only the default from the getter.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.Property(SessionId, nameof(SessionId))
				.Property(IsOnline, ShouldSerializeIsOnline(), nameof(IsOnline))
				.Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
		}

	}

	/// <summary>
	/// Server gateway request a listing of all trade session info
	/// </summary>
	[ProtoContract()]
	public class ProtoTraderSessionInfoListReq : IExtensible, IHasPayloadType {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The only field is payloadType. The reply comes back as ProtoTraderSessionInfoListRes.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Server gateway response for the listing of all trader session info
	/// </summary>
	[ProtoContract()]
	public class ProtoTraderSessionInfoListRes : IExtensible, IHasPayloadType, ILoggableProtoObject {
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint) PayloadType;

		/// <summary>
		/// Uses CountOnly, the same as the proxy info list, rather than the option-free call used
		/// for filter settings.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) {
			protoLogger.ListProperty(TraderSessionInfo, nameof(TraderSessionInfo), ListPropertyOptions.CountOnly);
		}

		/// <summary>
		/// Never null. protobuf-net fills it one repeated field 2 entry at a time, and an empty
		/// list sends nothing but payloadType.
		/// </summary>
		[ProtoMember(2, Name="traderSessionInfo")]
		public List<ProtoTraderSessionInfo> TraderSessionInfo { get; } = new List<ProtoTraderSessionInfo>();

	}

}
