/*
 * Defines the protobuf contract for the reply to the confirmation-email request, carrying only its
 * message type. PayloadType reads back as CH_CTID_SEND_CONFIRMATION_EMAIL_RES when unset and is
 * serialized only after assignment.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDSendConfirmationEmailRes : IExtensible, IHasPayloadType
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CTID_SEND_CONFIRMATION_EMAIL_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// When field 1 was never set, the getter returns the same constant as the DefaultValue
			// attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CTID_SEND_CONFIRMATION_EMAIL_RES;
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
		
		// Returns true only after an explicit assignment, so protobuf-net leaves field 1 off the
		// wire until PayloadType is set.
		return __pbn__PayloadType.HasValue;
	}

	public void ResetPayloadType()
	{
		
		__pbn__PayloadType = null;
	}

	uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
