/*
 * Defines the protobuf contract for the reply listing a trader's notifications, margin calls and
 * price alerts as three repeated fields. The lists are get-only and created with the object, so
 * they are never null. Deserialization adds decoded entries to them, and an empty list writes
 * nothing. PayloadType reads back as CH_NOTIFICATIONS_LIST_RES when unset, and Log emits each list
 * under a container object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHNotificationsListRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoCHNotificationsListRes
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	/// <summary>
	/// Repeated field 2. Each wire entry is appended, so reusing an instance to decode another
	/// message adds to the entries already present.
	/// </summary>
	[ProtoMember(2, Name = "notification")]
	public List<ProtoCHNotification> Notification { get; } = new List<ProtoCHNotification>();

	[ProtoMember(3, Name = "marginCall")]
	public List<ProtoCHMarginCall> MarginCall { get; } = new List<ProtoCHMarginCall>();

	[ProtoMember(4, Name = "priceAlert")]
	public List<ProtoCHPriceAlert> PriceAlert { get; } = new List<ProtoCHPriceAlert>();

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An absent field 1 falls back to CH_NOTIFICATIONS_LIST_RES, consistent with the
			// DefaultValue attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_RES;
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

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		// Logs the margin calls, notifications and price alerts in that order, each wrapped in its
		// own container object.
		protoLogger.ListProperty(MarginCall, "MarginCall", ListPropertyOptions.CreateContainerObject).ListProperty(Notification, "Notification", ListPropertyOptions.CreateContainerObject).ListProperty(PriceAlert, "PriceAlert", ListPropertyOptions.CreateContainerObject);
	}
}
