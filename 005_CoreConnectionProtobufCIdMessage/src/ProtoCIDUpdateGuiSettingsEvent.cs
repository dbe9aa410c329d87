/*
 * Defines an event message announcing a GUI settings update, carrying a broker name, a settings
 * type and a current version as required fields 2, 3 and 5. All three are plain auto-properties
 * without nullable backing fields, so they have no presence tracking and no fallback. BrokerName
 * and CurrentVersion therefore stay null until assigned, unlike the brokerName in the autochartist
 * request, which reads "".
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDUpdateGuiSettingsEvent : global::ProtoBuf.IExtensible, Common.ILoggableProtoObject, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_UPDATE_GUI_SETTINGS_EVENT)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_UPDATE_GUI_SETTINGS_EVENT;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// The field is required, so it is written whatever its value, and there is no
		/// ShouldSerialize or Reset pair to mark it absent.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"brokerName", IsRequired = true)]
		public string BrokerName { get; set; }

		[global::ProtoBuf.ProtoMemberAttribute(3, Name = @"type", IsRequired = true)]
		public ProtoCIDGuiSettingsType Type { get; set; }

		[global::ProtoBuf.ProtoMemberAttribute(5, Name = @"currentVersion", IsRequired = true)]
		public string CurrentVersion { get; set; }

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// All three fields are logged without presence flags because none of them has a
		/// ShouldSerialize method.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
			=> builder.Property(BrokerName, nameof(BrokerName))
					  .Property(CurrentVersion, nameof(CurrentVersion))
					  .Property(Type, nameof(Type));
	}
}
