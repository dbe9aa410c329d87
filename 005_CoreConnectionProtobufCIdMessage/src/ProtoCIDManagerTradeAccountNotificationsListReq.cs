/*
 * Defines a protobuf-net request with one required TraderId. Its PayloadType reads as
 * CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_REQ until overwritten and is serialized only when
 * assigned.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDManagerTradeAccountNotificationsListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Null until a value is assigned, and null again after ResetPayloadType; only a non-null
		/// value is written as field 1.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_MANAGER_ACCOUNT_NOTIFICATIONS_LIST_REQ : __pbn__PayloadType.GetValueOrDefault();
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
		/// Required, so protobuf-net writes it on every serialization; an unassigned TraderId is
		/// sent as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "traderId")]
		public long TraderId
		{
			get;
			set;
		}

		/// <summary>
		/// Casts the enum to uint for code that reads message kinds through IHasPayloadType.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Only TraderId is logged.
			builder.Property<long>(TraderId, "TraderId");
		}
	}
}
