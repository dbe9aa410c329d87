/*
 * Defines the protobuf contract for a margin-call request that sends a trader account id together
 * with a margin-call record. Both fields are required, so they are always written. PayloadType
 * falls back to CH_CRUD_MARGIN_CALL_REQ when unset and goes on the wire only once assigned. The
 * explicit IHasPayloadType member exposes that enum as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHMarginCallUpdateReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CRUD_MARGIN_CALL_REQ)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An absent payload type reads as CH_CRUD_MARGIN_CALL_REQ, the same value as the
			// DefaultValue attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CRUD_MARGIN_CALL_REQ;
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
	/// Tag 3 follows the payload type at tag 1. Tag 2 is not used in this contract.
	/// </summary>
	[ProtoMember(3, Name = "ctidTraderAccountId", IsRequired = true)]
	public long CtidTraderAccountId { get; set; }

	[ProtoMember(4, Name = "marginCall", IsRequired = true)]
	public ProtoCHMarginCall MarginCall { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		// Logs the account id and then the margin call. The payload type is left out.
		protoLogger.Property(CtidTraderAccountId, "CtidTraderAccountId").Property(MarginCall, "MarginCall");
	}
}
