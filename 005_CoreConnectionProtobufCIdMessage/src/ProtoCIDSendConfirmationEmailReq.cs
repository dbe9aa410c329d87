/*
 * Defines the protobuf contract for a request that carries an optional broker name. Both fields
 * store null to mean "unset": PayloadType then reads as CH_CTID_SEND_CONFIRMATION_EMAIL_REQ, and
 * BrokerName reads as an empty string. Each field is written only when its backing field holds a
 * value. Log passes the broker name together with its has-value flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages;

[ProtoContract]
public class ProtoCIDSendConfirmationEmailReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
	private IExtension __pbn__extensionData;

	private ProtoCHPayloadType? __pbn__PayloadType;

	private string __pbn__BrokerName;

	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCHPayloadType.CH_CTID_SEND_CONFIRMATION_EMAIL_REQ)]
	public ProtoCHPayloadType PayloadType
	{
		get
		{
			
			// An absent field 1 reads as CH_CTID_SEND_CONFIRMATION_EMAIL_REQ, which agrees with
			// the DefaultValue attribute.
			ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
			if (!__pbn__PayloadType.HasValue)
			{
				return ProtoCHPayloadType.CH_CTID_SEND_CONFIRMATION_EMAIL_REQ;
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

	[ProtoMember(2, Name = "brokerName")]
	[DefaultValue("")]
	public string BrokerName
	{
		get
		{
			// Callers never see null from this getter. An unset name and an explicitly empty one
			// read the same here, and only ShouldSerializeBrokerName tells them apart.
			return __pbn__BrokerName ?? "";
		}
		set
		{
			__pbn__BrokerName = value;
		}
	}

	/// <summary>
	/// An explicitly assigned empty string is not null, so it is still written to field 2.
	/// </summary>
	public bool ShouldSerializeBrokerName()
	{
		return __pbn__BrokerName != null;
	}

	public void ResetBrokerName()
	{
		__pbn__BrokerName = null;
	}

	public void Log(IProtoLogBuilder builder)
	{
		// The flag lets the logger tell whether the name was actually set, rather than seeing only
		// the value read from the getter.
		builder.Property(BrokerName, ShouldSerializeBrokerName(), "BrokerName");
	}

	uint IHasPayloadType.PayloadType => (uint)PayloadType;
}
