/*
 * Defines the protobuf contract for a price-alert request that pairs a trader account id, an
 * update action and the alert itself. All three are marked IsRequired, so protobuf-net writes them
 * even when they hold default values such as 0. The payload type is optional on the wire and reads
 * back as CH_CRUD_PRICE_ALERT_REQ when absent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHCrudPriceAlertReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CRUD_PRICE_ALERT_REQ)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An unset field reads as CH_CRUD_PRICE_ALERT_REQ, matching the DefaultValue
			// attribute, so absence and the default read the same.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CRUD_PRICE_ALERT_REQ;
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
	/// Fields are identified on the wire by their tag numbers, not by declaration order, so this is
	/// field 3 even though Action, declared below it, has tag 2.
	/// </summary>
	[ProtoMember(3, Name = "ctidTraderAccountId", IsRequired = true)]
	public long CtidTraderAccountId { get; set; }

	/// <summary>
	/// A new request starts with the created action. Decoding overwrites it whenever field 2 is
	/// present.
	/// </summary>
	[ProtoMember(2, Name = "action", IsRequired = true)]
	public ProtoCHNotificationSubscriptionUpdateAction Action { get; set; } = ProtoCHNotificationSubscriptionUpdateAction.NOTIFICATION_SUBSCRIPTION_CREATED;

	[ProtoMember(4, Name = "priceAlert", IsRequired = true)]
	public ProtoCHPriceAlert PriceAlert { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		// Logs Action, then the account id, then the alert, an order that differs from the tag
		// numbering.
		protoLogger.Property(Action, "Action").Property(CtidTraderAccountId, "CtidTraderAccountId").Property(PriceAlert, "PriceAlert");
	}
}
