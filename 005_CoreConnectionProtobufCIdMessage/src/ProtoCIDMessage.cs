/*
 * Carries one message as a protobuf-net contract. Its creation time, id, text and user id are
 * required, and ten optional fields hold plant, manager, broker, file, region, channel and Os
 * details. Each optional field sits in a nullable backing field that drives its ShouldSerialize
 * and Reset methods, and its getter falls back to 0 or an empty string when unset.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDMessage : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "createTimestamp")]
		public long CreateTimestamp { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "messageId")]
		public long MessageId { get; set; }

		[ProtoMember(3, IsRequired = true, Name = "text")]
		public string Text { get; set; }

		[ProtoMember(4, IsRequired = true, Name = "userId")]
		public long UserId { get; set; }

		/// <summary>
		/// Marked Obsolete, so using PlantId from C# raises an obsolete warning, but the field
		/// still round-trips as field 5 on the wire.
		/// </summary>
		[ProtoMember(5, Name = "plantId")]
		[DefaultValue("")]
		[Obsolete]
		public string PlantId
		{
			get => __pbn__PlantId ?? "";
			set => __pbn__PlantId = value;
		}

		public bool ShouldSerializePlantId() => __pbn__PlantId != null;

		public void ResetPlantId() => __pbn__PlantId = null;
		private string __pbn__PlantId;

		[ProtoMember(6, Name = "managerId")]
		public long ManagerId
		{
			// Unset reads as 0. As with FileId, FileSize and RegionId, ShouldSerializeManagerId is
			// the only way to tell unset from an explicit 0.
			get => __pbn__ManagerId ?? default(long);
			set => __pbn__ManagerId = value;
		}

		public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;

		public void ResetManagerId() => __pbn__ManagerId = null;
		private long? __pbn__ManagerId;

		[ProtoMember(7, Name = "brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			// Unset reads as an empty string. Assigning null returns the field to unset, so it is
			// no longer written.
			get => __pbn__BrokerName ?? "";
			set => __pbn__BrokerName = value;
		}

		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

		public void ResetBrokerName() => __pbn__BrokerName = null;
		private string __pbn__BrokerName;

		[ProtoMember(8, Name = "fileId")]
		public long FileId
		{
			get => __pbn__FileId ?? default(long);
			set => __pbn__FileId = value;
		}

		public bool ShouldSerializeFileId() => __pbn__FileId != null;

		public void ResetFileId() => __pbn__FileId = null;
		private long? __pbn__FileId;

		[ProtoMember(9, Name = "fileName")]
		[DefaultValue("")]
		public string FileName
		{
			get => __pbn__FileName ?? "";
			set => __pbn__FileName = value;
		}

		public bool ShouldSerializeFileName() => __pbn__FileName != null;

		public void ResetFileName() => __pbn__FileName = null;
		private string __pbn__FileName;

		[ProtoMember(10, Name = "fileSize")]
		public long FileSize
		{
			get => __pbn__FileSize ?? default(long);
			set => __pbn__FileSize = value;
		}

		public bool ShouldSerializeFileSize() => __pbn__FileSize != null;

		public void ResetFileSize() => __pbn__FileSize = null;
		private long? __pbn__FileSize;

		[ProtoMember(11, Name = "regionId")]
		public long RegionId
		{
			get => __pbn__RegionId ?? default(long);
			set => __pbn__RegionId = value;
		}

		public bool ShouldSerializeRegionId() => __pbn__RegionId != null;

		public void ResetRegionId() => __pbn__RegionId = null;
		private long? __pbn__RegionId;

		[ProtoMember(12, Name = "channel")]
		[DefaultValue("")]
		public string Channel
		{
			get => __pbn__Channel ?? "";
			set => __pbn__Channel = value;
		}

		public bool ShouldSerializeChannel() => __pbn__Channel != null;

		public void ResetChannel() => __pbn__Channel = null;
		private string __pbn__Channel;

		[ProtoMember(13, Name = "managerName")]
		[DefaultValue("")]
		public string ManagerName
		{
			get => __pbn__ManagerName ?? "";
			set => __pbn__ManagerName = value;
		}

		public bool ShouldSerializeManagerName() => __pbn__ManagerName != null;

		public void ResetManagerName() => __pbn__ManagerName = null;
		private string __pbn__ManagerName;

		[ProtoMember(14, Name = "os")]
		[DefaultValue("")]
		public string Os
		{
			get => __pbn__Os ?? "";
			set => __pbn__Os = value;
		}

		public bool ShouldSerializeOs() => __pbn__Os != null;

		public void ResetOs() => __pbn__Os = null;
		private string __pbn__Os;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		/// <summary>
		/// Optional fields pass their ShouldSerialize flag beside the value, so the builder knows
		/// whether each was sent. CreateTimestamp is logged twice: first raw, under its name with a
		/// (UNIX) suffix, then converted by GetDateTimeFromMilliseconds, so a value of 1500 is read
		/// as 1500 milliseconds. Text goes through SecureProperty instead of Property, which leaves
		/// how the body appears to that builder method.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
			.Property(CreateTimestamp, nameof(CreateTimestamp) + "(UNIX)")
			.Property(
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(CreateTimestamp),
				nameof(CreateTimestamp))
			.Property(ManagerId, ShouldSerializeManagerId(), nameof(ManagerId))
			.Property(FileId, ShouldSerializeFileId(), nameof(FileId))
			.Property(FileName, ShouldSerializeFileName(), nameof(FileName))
			.Property(FileSize, ShouldSerializeFileSize(), nameof(FileSize))
			.Property(MessageId, nameof(MessageId))
			.SecureProperty(Text, nameof(Text))
			.Property(UserId, nameof(UserId));
	}
}
