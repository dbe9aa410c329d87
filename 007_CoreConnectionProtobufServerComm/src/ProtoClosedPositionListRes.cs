/*
 * Carries closed positions back as repeated field 2, together with a HasMore flag that is required
 * and so written even when false. The positions list is created with the object and has no setter,
 * so it is never null and deserialization adds entries to it. The payload type follows the
 * nullable pattern: when unset it reads as PROTO_CLOSED_POSITION_LIST_RES and is not serialized.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoClosedPositionListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CLOSED_POSITION_LIST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_CLOSED_POSITION_LIST_RES;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

		[ProtoMember(2, Name="position")]
		public List<ProtoPosition> Position { get; } = new List<ProtoPosition>();

		[ProtoMember(3, Name="hasMore", IsRequired=true)]
		public bool HasMore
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
            // Logs HasMore first, then the positions with ListPropertyOptions.ShowNull.
            protoLogger.Property<bool>(this.HasMore, "HasMore").ListProperty(this.Position, "Position", ListPropertyOptions.ShowNull);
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
