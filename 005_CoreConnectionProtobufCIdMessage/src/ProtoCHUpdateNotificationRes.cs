/*
 * Defines the protobuf contract for the reply to a notification update, carrying only its message
 * type. PayloadType reads as CH_UPDATE_NOTIFICATION_RES when unset, and protobuf-net writes field
 * 1 only after a value has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHUpdateNotificationRes : IExtensible, IHasPayloadType
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// Falling back to the constant named in DefaultValue keeps the reported type stable
			// when field 1 is absent from the wire.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_UPDATE_NOTIFICATION_RES;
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
}
