/*
 * Defines the protobuf contract for an event that reports a price-alert change for a trader
 * account. It has the same three required fields as the price-alert request: account id, action
 * and alert. PayloadType reads back as CH_PRICE_ALERT_UPDATE_EVENT when unset and is written only
 * once assigned. Log emits the action, the account id and the alert.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHPriceAlertUpdateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_PRICE_ALERT_UPDATE_EVENT)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An unset payload type reads as CH_PRICE_ALERT_UPDATE_EVENT, matching the
			// DefaultValue attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_PRICE_ALERT_UPDATE_EVENT;
			}
			return __pbn__PayloadType.GetValueOrDefault();
		}
		set
		{
			__pbn__PayloadType = value;
		}
	}

	public bool ShouldSerializePayloadType()
	{
		return __pbn__PayloadType.HasValue;
	}

	public void ResetPayloadType()
	{
		__pbn__PayloadType = null;
	}

	/// <summary>
	/// Tag 3 sits before tag 2 in the source. Only the tag numbers determine how fields are
	/// identified on the wire.
	/// </summary>
	[ProtoMember(3, Name = "ctidTraderAccountId", IsRequired = true)]
	public long CtidTraderAccountId { get; set; }

	/// <summary>
	/// A new instance reports the created action until decoding sets field 2 or a caller assigns
	/// another value.
	/// </summary>
	[ProtoMember(2, Name = "action", IsRequired = true)]
	public ProtoCHNotificationSubscriptionUpdateAction Action { get; set; } = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_CREATED;

	[ProtoMember(4, Name = "priceAlert", IsRequired = true)]
	public ProtoCHPriceAlert PriceAlert { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		protoLogger.Property(Action, "Action").Property(CtidTraderAccountId, "CtidTraderAccountId").Property(PriceAlert, "PriceAlert");
	}
}
