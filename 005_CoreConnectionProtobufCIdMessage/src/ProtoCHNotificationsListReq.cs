/*
 * Defines the protobuf contract for a request that asks for the notifications list of one trader
 * account. Its only data field, the account id, is required and is therefore always written.
 * PayloadType reads back as CH_NOTIFICATIONS_LIST_REQ when unset and is serialized only once
 * assigned. Log records the account id alone.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHNotificationsListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_REQ)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// A message without field 1 reports CH_NOTIFICATIONS_LIST_REQ, the same value named in
			// DefaultValue.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_NOTIFICATIONS_LIST_REQ;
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
	/// Because IsRequired is set, an id of 0 is still emitted rather than being skipped as a
	/// default.
	/// </summary>
	[ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
	public long CtidTraderAccountId { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		protoLogger.Property(CtidTraderAccountId, "CtidTraderAccountId");
	}
}
