/*
 * Defines a protobuf-net message holding a repeated list of ProtoCIDFullCtid entries plus a
 * required IsLast flag. Its PayloadType field reports this message's own kind unless it is
 * overwritten. IHasPayloadType exposes that kind as a uint, and Log writes the list and the flag
 * to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDFullCtidEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		/// <summary>
		/// Holds fields read from the wire that this contract does not declare, so they survive a
		/// round trip. Extensible.GetExtensionObject creates it lazily.
		/// </summary>
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Null means the field was never set or was reset. In that case the getter falls back to
		/// CID_FULL_CTID_EVENT and field 1 is not written.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_FULL_CTID_EVENT)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_FULL_CTID_EVENT : __pbn__PayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
			}
		}

		/// <summary>
		/// protobuf-net calls this to decide whether to write field 1, so an unset PayloadType is
		/// omitted even though the getter returns a value.
		/// </summary>
		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		/// <summary>
		/// Getter-only and created with the object, so it is never null. Deserialized entries are
		/// added into this instance, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name = "fullCtid")]
		public List<ProtoCIDFullCtid> FullCtid { get; } = new List<ProtoCIDFullCtid>();

		/// <summary>
		/// Because it is required, protobuf-net always writes it, including a false that was never
		/// assigned.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "isLast")]
		public bool IsLast
		{
			get;
			set;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			builder.ListProperty(FullCtid, "FullCtid").Property<bool>(IsLast, "IsLast");
		}
	}
}
