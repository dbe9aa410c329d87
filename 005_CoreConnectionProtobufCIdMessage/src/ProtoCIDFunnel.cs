/*
 * Names a funnel and can link it to a hook, as a protobuf-net contract. FunnelId and Name are
 * always written, and HookId is written only after a value is assigned.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDFunnel : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "funnelId")]
		public long FunnelId { get; set; }

		[ProtoMember(2, Name = "hookId")]
		public long HookId
		{
			// Unset reads as 0, so here a hook id of 0 looks the same as no hook.
			// ShouldSerializeHookId tells the two apart, and Log passes that flag with the value.
			get => __pbn__HookId ?? default(long);
			set => __pbn__HookId = value;
		}

		public bool ShouldSerializeHookId() => __pbn__HookId != null;

		public void ResetHookId() => __pbn__HookId = null;
		private long? __pbn__HookId;

		[ProtoMember(3, IsRequired = true, Name = "name")]
		public string Name { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
			.Property(FunnelId, nameof(FunnelId))
			.Property(Name, nameof(Name))
			.Property(HookId, ShouldSerializeHookId(), nameof(HookId));
	}
}
