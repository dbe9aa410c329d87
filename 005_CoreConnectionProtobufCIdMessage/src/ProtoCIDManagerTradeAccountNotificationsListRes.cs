/*
 * Groups three repeated lists, for notifications, margin calls and price alerts, into one
 * protobuf-net response whose PayloadType defaults to CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_RES.
 * Each list is getter-only and created with the object, so none is ever null. Log reports all
 * three.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDManagerTradeAccountNotificationsListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_RES : __pbn__PayloadType.GetValueOrDefault();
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
		/// Field numbers 2, 3 and 4 identify these lists on the wire, so changing them breaks
		/// compatibility with peers that use the same numbering.
		/// </summary>
		[ProtoMember(2, Name = "notification")]
		public List<ProtoCHNotification> Notification { get; } = new List<ProtoCHNotification>();

		[ProtoMember(3, Name = "marginCall")]
		public List<ProtoCHMarginCall> MarginCall { get; } = new List<ProtoCHMarginCall>();

		/// <summary>
		/// Marked Obsolete, yet it keeps field number 4 and is still read, written and logged.
		/// Removing it would send any price alerts on the wire into extension data instead.
		/// </summary>
		[Obsolete]
		[ProtoMember(4, Name = "priceAlert")]
		public List<ProtoCHPriceAlert> PriceAlert { get; } = new List<ProtoCHPriceAlert>();

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Lists are logged in alphabetical name order, including the obsolete PriceAlert.
			builder.ListProperty(MarginCall, "MarginCall").ListProperty(Notification, "Notification").ListProperty(PriceAlert, "PriceAlert");
		}
	}
}
