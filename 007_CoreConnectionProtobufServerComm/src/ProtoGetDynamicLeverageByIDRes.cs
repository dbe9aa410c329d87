/*
 * Reply that carries one ProtoDynamicLeverage message as required field 2 and is tagged by default
 * with PROTO_GET_DYNAMIC_LEVERAGE_RES. The payload type is held as nullable. If it was never
 * assigned, the getter still returns that code while ShouldSerializePayloadType keeps field 1 out
 * of the output. ResetPayloadType puts it back into that unset state.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoGetDynamicLeverageByIDRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_DYNAMIC_LEVERAGE_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_GET_DYNAMIC_LEVERAGE_RES;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

		[ProtoMember(2, Name="leverage", IsRequired=true)]
		public ProtoDynamicLeverage Leverage
		{
			get;
			set;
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
            protoLogger.Property(this.Leverage, "Leverage");
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}
	}
}
