/*
 * Defines a protobuf-net request carrying a single required UserId. Its PayloadType falls back to
 * CID_MANAGER_CTID_NOTIFICATIONS_LIST_REQ when unset and is written only once assigned.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDManagerCTIDNotificationsListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Null until assigned or after ResetPayloadType. ShouldSerializePayloadType reads it to
		/// decide whether field 1 is written.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_NOTIFICATIONS_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_MANAGER_CTID_NOTIFICATIONS_LIST_REQ : __pbn__PayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
			}
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		/// <summary>
		/// A plain required long: protobuf-net always writes it, so a UserId that was never
		/// assigned goes out as 0 rather than being omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "userId")]
		public long UserId
		{
			get;
			set;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Logs only UserId; the payload kind is left out.
			builder.Property<long>(UserId, "UserId");
		}
	}
}
