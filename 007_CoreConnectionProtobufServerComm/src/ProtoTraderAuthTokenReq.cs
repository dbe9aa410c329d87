/*
 * Protobuf-net request message that sends a trader's login and token, plus optional broker, plant,
 * environment and application-type strings and an obsolete product id. Login and token are
 * required fields kept in auto-properties. Each optional string sits in a nullable backing field:
 * its getter yields an empty string and its ShouldSerialize method lets protobuf-net skip it until
 * assigned. Log writes every field except PayloadType, and the token alone goes through
 * SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract()]
	public class ProtoTraderAuthTokenReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ;
			set => __pbn__PayloadType = value;
		}

		/// <summary>
		/// Still field 2 on the wire and still read by Log, even though it is marked Obsolete, so
		/// removing it would change both the contract and the log output.
		/// </summary>
		[Obsolete]
		[ProtoMember(2, Name = @"productId")]
		[DefaultValue("")]
		public string ProductId
		{
			// Example: on a new instance ProductId reads "" and ShouldSerializeProductId is false,
			// so field 2 is skipped; assigning "" makes the backing field non-null, and the field
			// is then written as an empty string.
			get => __pbn__ProductId ?? "";
			set => __pbn__ProductId = value;
		}

		[ProtoMember(3, IsRequired = true, Name = @"login")]
		public long Login { get; set; }

		[ProtoMember(4, IsRequired = true, Name = @"token")]
		public string Token { get; set; }

		[ProtoMember(5, Name = @"brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			get => __pbn__BrokerName ?? "";
			set => __pbn__BrokerName = value;
		}

		[ProtoMember(6, Name = @"plantId")]
		[DefaultValue("")]
		public string PlantId
		{
			get => __pbn__PlantId ?? "";
			set => __pbn__PlantId = value;
		}

		[ProtoMember(7, Name = @"environment")]
		[DefaultValue("")]
		public string Environment
		{
			get => __pbn__Environment ?? "";
			set => __pbn__Environment = value;
		}

		[ProtoMember(8, Name = @"applicationType")]
		[DefaultValue("")]
		public string ApplicationType
		{
			get => __pbn__ApplicationType ?? "";
			set => __pbn__ApplicationType = value;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
				.Property(Login, nameof(Login))
				.Property(ProductId, nameof(ProductId));
			protoLogger.SecureProperty(Token, nameof(Token));
			protoLogger
				.Property(PlantId, nameof(PlantId))
				.Property(Environment, nameof(Environment))
				.Property(ApplicationType, nameof(ApplicationType));
		}
		
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		public bool ShouldSerializeProductId() => __pbn__ProductId != null;
		public void ResetProductId() => __pbn__ProductId = null;
		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
		public void ResetBrokerName() => __pbn__BrokerName = null;
		public bool ShouldSerializePlantId() => __pbn__PlantId != null;
		public void ResetPlantId() => __pbn__PlantId = null;
		public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
		public void ResetEnvironment() => __pbn__Environment = null;
		public bool ShouldSerializeApplicationType() => __pbn__ApplicationType != null;
		public void ResetApplicationType() => __pbn__ApplicationType = null;

		private ProtoCSPayloadType? __pbn__PayloadType;
		private string __pbn__ProductId;
		private string __pbn__BrokerName;
		private string __pbn__PlantId;
		private string __pbn__Environment;
		private string __pbn__ApplicationType;
	}
}
