/*
 * Defines the protobuf contract for a response that carries only its message type. PayloadType is
 * stored as a nullable field. When it is unset, it reads back as CH_CHANGE_TRADER_PASSWORD_RES,
 * and protobuf-net writes field 1 only once a value has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHChangeTraderPasswordRes : IExtensible, IHasPayloadType
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		// Unknown fields read from the wire are kept in the extension object, so re-serializing
		// the message does not drop them.
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	
	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CHANGE_TRADER_PASSWORD_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// When field 1 is absent, the getter falls back to the same constant named in
			// DefaultValue, so a decoded message still reports its own type.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CHANGE_TRADER_PASSWORD_RES;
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
