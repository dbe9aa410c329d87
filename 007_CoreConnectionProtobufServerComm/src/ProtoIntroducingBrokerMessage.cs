/*
 * Pairs a request and a response for fetching introducing broker data over protobuf-net. The
 * request is empty apart from its payload type. The response wraps a single ProtoIntroducingBroker
 * as required field 2. Each message reports its own enum constant as payload type when field 1 was
 * never set and exposes it as a uint via IHasPayloadType. Only the response supports logging.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoIntroducingBrokerReq")]
	public class ProtoIntroducingBrokerReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_REQ; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		/// <summary>
		/// GetExtensionObject hands protobuf-net the per-instance store for fields this class does
		/// not declare. The store is created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract(Name = @"ProtoIntroducingBrokerRes")]
	public class ProtoIntroducingBrokerRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCING_BROKER_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		/// <summary>
		/// Because it is marked required, the broker record is written as a length-delimited nested
		/// message in field 2, carrying its own rank id, rank list and volume.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"introducingBroker", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ProtoIntroducingBroker IntroducingBroker { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		public void Log(IProtoLogBuilder protoLogger)
		{
			// The nested object is passed whole; it is itself an ILoggableProtoObject with its own
			// Log.
			protoLogger.Property(IntroducingBroker, nameof(IntroducingBroker));
		}
	}
}
