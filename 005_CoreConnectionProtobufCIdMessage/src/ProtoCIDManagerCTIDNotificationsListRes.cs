/*
 * Returns notifications as a repeated ProtoCHNotification field in a protobuf-net response whose
 * PayloadType defaults to CID_MANAGER_CTID_NOTIFICATIONS_LIST_RES. The list exists from
 * construction, and Log reports it.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDManagerCTIDNotificationsListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_NOTIFICATIONS_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				// A fresh instance returns CID_MANAGER_CTID_NOTIFICATIONS_LIST_RES here while
				// ShouldSerializePayloadType is false, so the kind is implied rather than sent.
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_MANAGER_CTID_NOTIFICATIONS_LIST_RES : __pbn__PayloadType.GetValueOrDefault();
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
		/// Never null and has no setter, so deserialization appends into this list and callers add
		/// to it rather than replacing it. An empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name = "notification")]
		public List<ProtoCHNotification> Notification { get; } = new List<ProtoCHNotification>();

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Only the notification list is logged.
			builder.ListProperty(Notification, "Notification");
		}
	}
}
