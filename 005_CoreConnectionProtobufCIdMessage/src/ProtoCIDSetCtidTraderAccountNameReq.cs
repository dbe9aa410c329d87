/*
 * Defines a protobuf-net request that pairs a required CtidTraderAccountId with an optional
 * AccountName. The name uses a nullable backing field, so the getter returns "" when unset and
 * ShouldSerializeAccountName tells protobuf-net whether to write field 3. PayloadType follows the
 * same pattern with CID_SET_CTID_TRADER_ACCOUNT_NAME_REQ as its fallback, and Log reports both
 * data fields.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDSetCtidTraderAccountNameReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		private string __pbn__AccountName;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_SET_CTID_TRADER_ACCOUNT_NAME_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_SET_CTID_TRADER_ACCOUNT_NAME_REQ : __pbn__PayloadType.GetValueOrDefault();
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
		/// Required, so it is always written; an unassigned id is sent as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "ctidTraderAccountId")]
		public long CtidTraderAccountId
		{
			get;
			set;
		}

		[DefaultValue("")]
		[ProtoMember(3, Name = "accountName")]
		public string AccountName
		{
			get
			{
				// An unset or reset name reads as "", never null.
				return this.__pbn__AccountName ?? "";
			}
			set
			{
				this.__pbn__AccountName = value;
			}
		}

		/// <summary>
		/// Separates an explicit "" (true, written as an empty string) from an unset name (false,
		/// not written). Assigning null through the setter has the same effect as ResetAccountName.
		/// </summary>
		public bool ShouldSerializeAccountName()
		{
			return this.__pbn__AccountName != null;
		}

		public void ResetAccountName()
		{
			this.__pbn__AccountName = null;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder protoLogger)
		{
			// Passes the AccountName set flag so the log can separate unset from empty. The id is
			// logged with its value only.
			protoLogger.Property<string>(AccountName, ShouldSerializeAccountName(), "AccountName").Property<long>(CtidTraderAccountId, "CtidTraderAccountId");
		}
	}
}
