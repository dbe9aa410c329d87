/*
 * Defines the protobuf-net request for equity chart data between two required timestamps, with an
 * optional IncludeCurrent flag. The payload type and the flag are held in nullable fields, so the
 * serializer writes them only when they were set. Their getters fall back to the equity-chart
 * request constant and to false. Log prints both bounds as timestamps and the flag with its
 * presence test, and IHasPayloadType gives the payload type as a uint.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract]
	public class ProtoGetEquityChartReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		#region IExtended implementation
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
		#endregion

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_CHART_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			// Returns the equity-chart request constant when unset, the same fallback that the
			// longer getters elsewhere reach through GetValueOrDefault.
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_CHART_REQ;
    set { __pbn__PayloadType = value; }
  }

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		/// <summary>
		/// Both bounds are unsigned and required, so they are written even when left at 0.
		/// </summary>
		[ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
		public ulong FromTimestamp { get; set; }

		[ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
		public ulong ToTimestamp { get; set; }

		private bool? __pbn__IncludeCurrent;
		[ProtoMember(4, Name = "includeCurrent")]
		public bool IncludeCurrent
		{
			// Here default is false, so an unset flag and an explicit false read the same;
			// ShouldSerializeIncludeCurrent tells them apart.
			get { return __pbn__IncludeCurrent ?? default; }
			set { __pbn__IncludeCurrent = value; }
		}
		public bool ShouldSerializeIncludeCurrent()
		{
			return __pbn__IncludeCurrent != null;
		}
		public void ResetIncludeCurrent()
		{
			__pbn__IncludeCurrent = null;
		}

        public void Log(IProtoLogBuilder builder)
        {
			builder
				.TimestampProperty(FromTimestamp, "FromTimestamp")
				.Property(IncludeCurrent, ShouldSerializeIncludeCurrent(), "IncludeCurrent")
				.TimestampProperty(ToTimestamp, "ToTimestamp");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
