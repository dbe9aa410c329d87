/*
 * Defines the protobuf contract for a request that sends a notification for a trader account. The
 * account id and the notification are both required, so they are always written. PayloadType reads
 * back as CH_UPDATE_NOTIFICATION_REQ when unset and is serialized only after assignment. Log
 * records the account id followed by the notification.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHUpdateNotificationReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_REQ)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			// A missing field 1 yields CH_UPDATE_NOTIFICATION_REQ, the same value as the
			// DefaultValue attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_REQ;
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
	/// Unlike the event contract, this id is required, so a value of 0 is still written.
	/// </summary>
	[ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
	public long CtidTraderAccountId { get; set; }

	/// <summary>
	/// Field 3 is required and is written even when it is left at its default.
	/// </summary>
	[ProtoMember(3, Name = "notification", IsRequired = true)]
	public ProtoCHNotification Notification { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		protoLogger.Property(CtidTraderAccountId, "CtidTraderAccountId").Property(Notification, "Notification");
	}
}
