/*
 * Describes a hook as a protobuf-net contract with id, name and type, which are always written,
 * and an optional unsigned duration. Log sends all four to the builder, and the duration goes with
 * its set flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDHook : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "hookId")]
		public long HookId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "name")]
		public string Name { get; set; }

		[ProtoMember(3, IsRequired = true, Name = "type")]
		public ProtoCIDHookType Type { get; set; } = ProtoCIDHookType.FREE_TRADES_PERIOD;

		[ProtoMember(4, Name = "duration")]
		public uint Duration
		{
			// Unset reads as 0. ResetDuration clears the backing field, so the member is skipped
			// again on serialization.
			get => __pbn__Duration ?? default(uint);
			set => __pbn__Duration = value;
		}

		public bool ShouldSerializeDuration() => __pbn__Duration != null;

		public void ResetDuration() => __pbn__Duration = null;
		private uint? __pbn__Duration;

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(HookId, nameof(HookId))
			.Property(Name, nameof(Name))
			.Property(Type, nameof(Type))
			.Property(Duration, ShouldSerializeDuration(), nameof(Duration));
	}
}
