/*
 * Full reply for a position-details request: the position itself in field 6, and four repeated
 * fields in tags 2 to 5 holding its deals, orders, stop-loss/take-profit change records and swap
 * calculation records. Every list is created with the object and has no setter, so none is null
 * and deserialization adds into them; an empty list writes no entries for its tag. Position is a
 * plain reference and stays null until set. The payload type uses a nullable field: it reads as
 * PROTO_POSITION_DETAILS_RES when unset and is then left out of the output.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoPositionDetailsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_POSITION_DETAILS_RES;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

		[ProtoMember(2, Name="deal")]
		public List<ProtoDeal> Deal { get; } = new List<ProtoDeal>();

		[ProtoMember(3, Name="order")]
		public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

		[ProtoMember(4, Name="stopLossTakeProfitChangeRecord")]
		public List<ProtoStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecord { get; } = new List<ProtoStopLossTakeProfitChangeRecord>();

		[ProtoMember(5, Name="swapCalculationRecord")]
		public List<ProtoSwapCalculationRecord> SwapCalculationRecord { get; } = new List<ProtoSwapCalculationRecord>();

		[ProtoMember(6, Name="position")]
		public ProtoPosition Position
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
            // Logs deals and orders, then the position, then the two record lists, with ShowNull
            // for every list; this order differs from the field-number order.
            protoLogger.ListProperty(this.Deal, "Deal", ListPropertyOptions.ShowNull).ListProperty(this.Order, "Order", ListPropertyOptions.ShowNull).Property<ProtoPosition>(this.Position, "Position").ListProperty(this.StopLossTakeProfitChangeRecord, "StopLossTakeProfitChangeRecord", ListPropertyOptions.ShowNull).ListProperty(this.SwapCalculationRecord, "SwapCalculationRecord", ListPropertyOptions.ShowNull);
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
