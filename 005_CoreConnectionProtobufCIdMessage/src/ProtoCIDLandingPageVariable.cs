/*
 * Holds one pair of name and value strings as a protobuf-net contract. Both fields are required,
 * Log reports the pair to the builder, and undeclared wire fields are kept in the extension store.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDLandingPageVariable : IExtensible, ILoggableProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name = "name")]
		public string Name { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "value")]
		public string Value { get; set; }

		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
			ref __pbn__extensionData,
			createIfMissing);

		public void Log(IProtoLogBuilder builder) => builder
			.Property(Name, nameof(Name))
			.Property(Value, nameof(Value));
	}
}
