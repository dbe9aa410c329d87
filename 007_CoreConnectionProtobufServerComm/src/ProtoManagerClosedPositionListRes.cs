/*
 * Reply for the manager closed-position list request: positions in repeated field 2, plus a
 * HasMore flag that is always written. The positions list is created with the object and has no
 * setter, so it is never null and deserialization adds into it. The payload type reads as
 * PROTO_MANAGER_CLOSED_POSITION_LIST_RES when unset and is then left out of the output.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoManagerClosedPositionListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CLOSED_POSITION_LIST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_CLOSED_POSITION_LIST_RES;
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
            // Logs HasMore, then Position.Count as its own Count entry, then the list with
            // ListPropertyOptions.None.
            protoLogger.Property<bool>(this.HasMore, "HasMore").Property<int>(this.Position.Count, "Count").ListProperty(this.Position, "Position", ListPropertyOptions.None);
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
