/*
 * Defines the protobuf contract for the reply to a price-alert request, carrying the resulting
 * alert in field 2. PayloadType reads back as CH_CRUD_PRICE_ALERT_RES when unset, and it is
 * serialized only after it has been assigned. Log writes just the alert, not the payload type.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHCrudPriceAlertRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CRUD_PRICE_ALERT_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			// Keeps the getter consistent with the DefaultValue attribute, so a message decoded
			// without field 1 still reports CH_CRUD_PRICE_ALERT_RES.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CRUD_PRICE_ALERT_RES;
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
	/// IsRequired makes protobuf-net emit this member even when it holds its default value.
	/// </summary>
	[ProtoMember(2, Name = "priceAlert", IsRequired = true)]
	public ProtoCHPriceAlert PriceAlert { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		protoLogger.Property(PriceAlert, "PriceAlert");
	}
}
