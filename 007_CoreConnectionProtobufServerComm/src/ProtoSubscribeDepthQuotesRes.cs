/*
 * Answers a depth-quote subscription with only its payload type and an obsolete SymbolName list.
 * PayloadType is serialized only after it is assigned, while its getter still reports the response
 * type when it is unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSubscribeDepthQuotesRes : IExtensible, ILoggableProtoObject, IHasPayloadType
{
	/// <summary>
	/// Keeps wire fields not declared here, so they are not lost when the message is read and then
	/// written again.
	/// </summary>
	private IExtension __pbn__extensionData;
	private ProtoCSPayloadType? __pbn__PayloadType;
  
	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
	}

	[ProtoMember(1, Name = "payloadType")]
	[DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_RES)]
	public ProtoCSPayloadType PayloadType
	{
		get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_RES;
		set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
	}

	public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

	public void ResetPayloadType()
	{
		this.__pbn__PayloadType = new ProtoCSPayloadType?();
	}

	[ProtoMember(2, Name = "symbolName")]
	[Obsolete]
	public List<string> SymbolName { get; } = new List<string>();

	public void Log(IProtoLogBuilder builder)
	{
		// Passes the list without SkipEmpty, unlike the request's Log.
		builder.ListProperty(SymbolName, "SymbolName");
	}

	uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
}
