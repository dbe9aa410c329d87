/*
 * Defines the request and response of the manager's traders-version query as protobuf-net
 * contracts. The request holds only its payload type. The response carries repeated field 2 of
 * ProtoTraderVersions entries. That nested contract has three required 64-bit fields (trader id,
 * version and balance version), all marked obsolete yet still mapped to field numbers. Both the
 * response and each entry implement ILoggableProtoObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoManagerGetTradersVersionReq")]
	public class ProtoManagerGetTradersVersionReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_TRADERS_VERSION_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_TRADERS_VERSION_REQ; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}

	[ProtoContract(Name = @"ProtoManagerGetTradersVersionRes")]
	public class ProtoManagerGetTradersVersionRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		/// <summary>
		/// Obsolete, but still tagged as field 2, so entries are serialized and parsed as usual.
		/// The list is created with the instance and filled in place on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"version")]
		[Obsolete]
		public global::System.Collections.Generic.List<ProtoTraderVersions> Version { get; } = new global::System.Collections.Generic.List<ProtoTraderVersions>();

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_TRADERS_VERSION_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_TRADERS_VERSION_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Only the list is logged; PayloadType is not passed to the builder.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder.ListProperty(Version, nameof(Version));
		}

		/// <summary>
		/// This explicit interface member sits after Log. Member position has no effect on the
		/// contract, which is driven by the tag numbers.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		/// <summary>
		/// Nested inside the response type, but its ProtoContract name is the plain
		/// ProtoTraderVersions.
		/// </summary>
		[ProtoContract(Name = @"ProtoTraderVersions")]
		public class ProtoTraderVersions : IExtensible, ILoggableProtoObject
		{
			private IExtension __pbn__extensionData;

			/// <summary>
			/// All three fields are required, so zero values are still written for each entry.
			/// </summary>
			[Obsolete]
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"traderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long TraderId { get; set; }

			[Obsolete]
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long Version { get; set; }

			[Obsolete]
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"balanceVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long BalanceVersion { get; set; }

			IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

			/// <summary>
			/// BalanceVersion goes through SecureProperty, while TraderId and Version use the plain
			/// Property call.
			/// </summary>
			public void Log(IProtoLogBuilder builder)
			{
				builder
					.SecureProperty(BalanceVersion, nameof(BalanceVersion))
					.Property(TraderId, nameof(TraderId))
					.Property(Version, nameof(Version));
			}
		}
	}
}
