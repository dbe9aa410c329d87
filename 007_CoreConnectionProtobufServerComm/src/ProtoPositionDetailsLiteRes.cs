/*
 * Reply to the lite position-details request: one ProtoPosition plus two repeated lists, the
 * stop-loss/take-profit change records and the swap calculation records. Field numbers run 4, 5,
 * 6, so this class maps no tags 2 or 3; any such fields on the wire are kept in the extension data
 * instead of being dropped. Both lists are created with the object and have no setter, so they are
 * never null, while Position is null until set. The payload type reads as
 * PROTO_POSITION_DETAILS_LITE_RES when unset and is then not serialized.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoPositionDetailsLiteRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_POSITION_DETAILS_LITE_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_POSITION_DETAILS_LITE_RES;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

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
            // Logs the position first, then both lists with ListPropertyOptions.None.
            protoLogger.Property<ProtoPosition>(this.Position, "Position").ListProperty(this.StopLossTakeProfitChangeRecord, "StopLossTakeProfitChangeRecord", ListPropertyOptions.None).ListProperty(this.SwapCalculationRecord, "SwapCalculationRecord", ListPropertyOptions.None);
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
