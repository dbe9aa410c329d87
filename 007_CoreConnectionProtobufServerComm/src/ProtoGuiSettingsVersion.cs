/*
 * Declares the request and response pair for a GUI settings version query as protobuf-net
 * contracts. The request carries three obsolete fields: two required ones, which are written on
 * every serialization, and an optional uint whose presence is tracked by a nullable backing field.
 * The response returns a single required, obsolete ulong version. Both messages put their payload
 * type in field 1, each defaulting to its own enum constant. Both also expose a Log method that
 * feeds their non-payload fields to an IProtoLogBuilder.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract(Name = @"ProtoGuiSettingsVersionReq")]
	public class ProtoGuiSettingsVersionReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		private uint? __pbn__Type;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		/// <summary>
		/// Obsolete applies only at compile time. The ProtoMember attribute still maps this
		/// property to required field 2, so it is written on every serialization and read back as
		/// before.
		/// </summary>
		[global::System.Obsolete]
 		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"plantId", DataFormat = global::ProtoBuf.DataFormat.Default)]
 		public string PlantId { get; set; }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"whiteLabelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Obsolete]
 		public uint WhiteLabelId { get; set; }
		
		/// <summary>
		/// An unset value reads as 0. Only an assigned value, including an explicit 0, is written
		/// as field 4, and ShouldSerializeType is the presence test used for that.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Obsolete]
		public uint Type { get => __pbn__Type ?? default(uint); set => __pbn__Type = value; }
		public bool ShouldSerializeType() => __pbn__Type != null;
		public void ResetType() => __pbn__Type = default(uint?);

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GUI_SETTINGS_VERSION_REQ)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GUI_SETTINGS_VERSION_REQ; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Type goes through the overload that also takes its presence flag, while the two required
		/// fields are logged by value alone.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(Type, ShouldSerializeType(), nameof(Type))
				.Property(PlantId, nameof(PlantId))
				.Property(WhiteLabelId, nameof(WhiteLabelId));
		}
	}

	[ProtoContract(Name = @"ProtoGuiSettingsVersionRes")]
	public class ProtoGuiSettingsVersionRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
		
		/// <summary>
		/// Because the field is required, its value is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currentVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Obsolete]
		public ulong CurrentVersion { get; set; }

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GUI_SETTINGS_VERSION_RES)]
		public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GUI_SETTINGS_VERSION_RES; set => __pbn__PayloadType = value; }
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(global::Core.Connection.Protobuf.Server.Common.ProtoCSPayloadType?);

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger.Property(CurrentVersion, nameof(CurrentVersion));
		}
	}
}
