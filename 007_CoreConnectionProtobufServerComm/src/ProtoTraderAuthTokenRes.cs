/*
 * Protobuf-net response message that returns the server's time offset and time zone as required
 * fields, plus an obsolete environment string and an optional live flag. The optional members are
 * stored as nullable values so protobuf-net writes them only once assigned. Log passes each
 * optional member its ShouldSerialize flag next to the value.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract()]
	public class ProtoTraderAuthTokenRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_RES;
			set => __pbn__PayloadType = value;
		}


		/// <summary>
		/// IsRequired makes protobuf-net write the offset even when it is 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"serverTimeOffs")]
		public long ServerTimeOffs { get; set; }

		[ProtoMember(3, IsRequired = true, Name = @"serverTimeZone")]
		public string ServerTimeZone { get; set; }

		[ProtoMember(4, Name = @"environment")]
		[DefaultValue("")]
        [Obsolete]
		public string Environment
		{
			get => __pbn__Environment ?? "";
			set => __pbn__Environment = value;
		}

		[ProtoMember(5, Name = @"live")]
		public bool Live
		{
			// An unset flag reads false, the same as an explicit false, so ShouldSerializeLive is
			// the only way to tell the two apart.
			get => __pbn__Live ?? default;
			set => __pbn__Live = value;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(Live, ShouldSerializeLive(), nameof(Live))
				.Property(Environment, ShouldSerializeEnvironment(), nameof(Environment))
				.Property(ServerTimeOffs, nameof(ServerTimeOffs))
				.Property(ServerTimeZone, nameof(ServerTimeZone));
		}

		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		public bool ShouldSerializeEnvironment() => __pbn__Environment != null;

		public void ResetEnvironment() => __pbn__Environment = null;

		/// <summary>
		/// Field 5 goes on the wire only after Live has been assigned, including an assignment of
		/// false.
		/// </summary>
		public bool ShouldSerializeLive() => __pbn__Live != null;

		public void ResetLive() => __pbn__Live = null;

		private ProtoCSPayloadType? __pbn__PayloadType;
		private string __pbn__Environment;
		private bool? __pbn__Live;
	}
}
