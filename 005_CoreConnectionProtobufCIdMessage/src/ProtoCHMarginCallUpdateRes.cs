/*
 * Defines the protobuf contract for the reply to a margin-call request, returning a single
 * margin-call record in field 2. PayloadType is optional on the wire: it reads back as
 * CH_CRUD_MARGIN_CALL_RES when unset and is written only after being assigned. Log records only
 * the margin call.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCHMarginCallUpdateRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CRUD_MARGIN_CALL_RES)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// A missing field 1 yields CH_CRUD_MARGIN_CALL_RES, which agrees with the DefaultValue
			// attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CRUD_MARGIN_CALL_RES;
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
	/// IsRequired forces this member onto the wire even when it holds its default value.
	/// </summary>
	[ProtoMember(2, Name = "marginCall", IsRequired = true)]
	public ProtoCHMarginCall MarginCall { get; set; }

	uint IHasPayloadType.PayloadType => (uint)PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
	{
		protoLogger.Property(MarginCall, "MarginCall");
	}
}
