/*
 * Defines the protobuf contract for an event carrying a notification, with an optional trader
 * account id. Both PayloadType and CtidTraderAccountId use a nullable backing field with a paired
 * ShouldSerialize and Reset method. This lets the code tell "never set" apart from a set value: an
 * unset id reads as 0 and is not written, while an explicit 0 is written. The notification itself
 * is required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHNotificationUpdateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	/// <summary>
	/// A null value here means the account id was neither received nor assigned. This is distinct
	/// from an id of 0.
	/// </summary>
	private long? __pbn__CtidTraderAccountId;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_NOTIFICATION_UPDATE_EVENT)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An unset field reads as CH_NOTIFICATION_UPDATE_EVENT, matching the DefaultValue
			// attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_NOTIFICATION_UPDATE_EVENT;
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

	[ProtoMember(3, Name = "ctidTraderAccountId")]
	public long CtidTraderAccountId
	{
		get
		{
			
			// For example, a message decoded without field 3 returns 0L here, yet
			// ShouldSerializeCtidTraderAccountId still reports false.
			long? __pbn__CtidTraderAccountId = this.__pbn__CtidTraderAccountId;
			if (!__pbn__CtidTraderAccountId.HasValue)
			{
				return 0L;
			}
			return __pbn__CtidTraderAccountId.GetValueOrDefault();
		}
		set
		{
			__pbn__CtidTraderAccountId = value;
		}
	}

	/// <summary>
	/// protobuf-net calls this to decide whether to write field 3. Any assigned value, including 0,
	/// makes it true.
	/// </summary>
	public bool ShouldSerializeCtidTraderAccountId()
	{
		
		return __pbn__CtidTraderAccountId.HasValue;
	}

	/// <summary>
	/// Clears the id back to "unset", so it reads as 0 and is not serialized again.
	/// </summary>
	public void ResetCtidTraderAccountId()
	{
		
		__pbn__CtidTraderAccountId = null;
	}

	[ProtoMember(4, Name = "notification", IsRequired = true)]
	public ProtoCHNotification Notification { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		// Passes the has-value flag along with the id, so the logger receives both the value and
		// whether it was set.
		protoLogger.Property(CtidTraderAccountId, ShouldSerializeCtidTraderAccountId(), "CtidTraderAccountId").Property(Notification, "Notification");
	}
}
