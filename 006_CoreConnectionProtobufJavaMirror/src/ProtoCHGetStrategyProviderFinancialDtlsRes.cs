/*
 * Defines the protobuf-net response with a strategy provider's financial details: three required
 * volume totals and an optional deal count. The optional count keeps a nullable backing field, so
 * the message records whether it was sent.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHGetStrategyProviderFinancialDtlsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FINANCIAL_DTLS_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_STRATEGY_PROVIDER_FINANCIAL_DTLS_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion
		[ProtoMember(2, IsRequired = true, Name = @"mirroredVolumeInUsd")]
		public long MirroredVolumeInUsd { get; set; }
		#region MirroredDealsCount
		/// <summary>
		/// The only optional field here. Unset reads as 0, so use ShouldSerializeMirroredDealsCount
		/// to tell "not sent" from "zero deals".
		/// </summary>
		private long? __pbn__MirroredDealsCount;
		[ProtoMember(3, Name = @"mirroredDealsCount")]
		public long MirroredDealsCount
		{
			get { return __pbn__MirroredDealsCount ?? default(long); }
			set { __pbn__MirroredDealsCount = value; }
		}
		public bool ShouldSerializeMirroredDealsCount() { return __pbn__MirroredDealsCount != null; }
		public void ResetMirroredDealsCount() { __pbn__MirroredDealsCount = default(long?); }
		#endregion
		/// <summary>
		/// Like the other volume fields, this is a required long that is written even when 0.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"mirroredLiveVolumeInUsd")]
		public long MirroredLiveVolumeInUsd { get; set; }
		[ProtoMember(5, IsRequired = true, Name = @"mirroredDemoVolumeInUsd")]
		public long MirroredDemoVolumeInUsd { get; set; }

		/// <summary>
		/// Properties are logged alphabetically. Only the deal count passes a presence flag,
		/// because it is the only optional field.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(MirroredDealsCount, ShouldSerializeMirroredDealsCount(), nameof(MirroredDealsCount))
			.Property(MirroredDemoVolumeInUsd, nameof(MirroredDemoVolumeInUsd))
			.Property(MirroredLiveVolumeInUsd, nameof(MirroredLiveVolumeInUsd))
			.Property(MirroredVolumeInUsd, nameof(MirroredVolumeInUsd))
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
