/*
 * Request for closed positions between two timestamps, optionally narrowed by a trader id. It also
 * implements IProtoPerTraderListRequest and IProtoHistoryListReq, so code working through those
 * interfaces can take it. Payload type and trader id each use a nullable backing field with
 * ShouldSerialize and Reset methods, so an unset value is left off the wire but still reads back
 * as a default. The two timestamps are required and always written. Log writes them through
 * TimestampProperty rather than as raw longs.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using Core.Connection.Protobuf.Server.Interfaces;
	using ProtoBuf;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoManagerClosedPositionListReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoPerTraderListRequest, IProtoHistoryListReq
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Null means no trader id was set. Whether tag 4 is written depends on this null state,
		/// not on the value.
		/// </summary>
		private long? __pbn__TraderId;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CLOSED_POSITION_LIST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_CLOSED_POSITION_LIST_REQ;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

		[ProtoMember(2, Name="fromTimestamp", IsRequired=true)]
		public long FromTimestamp
		{
			get;
			set;
		}

		[ProtoMember(3, Name="toTimestamp", IsRequired=true)]
		public long ToTimestamp
		{
			get;
			set;
		}

		[ProtoMember(4, Name="traderId", IsRequired=false)]
		public long TraderId
		{
			get
			{
				// Reads 0 when unset, so this getter cannot tell an unset id from an explicit 0;
				// ShouldSerializeTraderId can. For example, after TraderId = 0 the id is sent as
				// 0, but after ResetTraderId it is omitted.
				return this.__pbn__TraderId.GetValueOrDefault();
			}
			set
			{
				this.__pbn__TraderId = new long?(value);
			}
		}

		uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
		{
			get
			{
				return (uint)this.PayloadType;
			}
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		public void Log(IProtoLogBuilder protoLogger)
		{
            protoLogger.Property<long>(this.TraderId, "TraderId").TimestampProperty(this.FromTimestamp, "FromTimestamp").TimestampProperty(this.ToTimestamp, "ToTimestamp");
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		public bool ShouldSerializeTraderId()
		{
			return this.__pbn__TraderId != null;
		}

		public void ResetTraderId()
		{
			this.__pbn__TraderId = null;
		}
	}
}
