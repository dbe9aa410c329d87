/*
 * Request message for one trader account id with an optional flag to force mirroring to stop,
 * serialized with protobuf-net. The id is required. The flag is written only after it is assigned,
 * and only the id is logged.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHUnlinkTraderAccountReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_UNLINK_TRADER_ACCOUNT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_UNLINK_TRADER_ACCOUNT_REQ;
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

		[ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
		public long CtidTraderAccountId { get; set; }

		/// <summary>
		/// Three states: null (absent), false and true. When unset, the flag reads as false and
		/// ShouldSerializeForceStopMirroring returns false. Assigning false stores it, so field 3
		/// is written with value false.
		/// </summary>
		private bool? __pbn__ForceStopMirroring;

		[ProtoMember(3, Name = "forceStopMirroring")]
		public bool ForceStopMirroring
		{
			get
			{
				return this.__pbn__ForceStopMirroring ?? default;
			}
			set
			{
				this.__pbn__ForceStopMirroring = value;
			}
		}
		public bool ShouldSerializeForceStopMirroring()
		{
			return this.__pbn__ForceStopMirroring != null;
		}
		/// <summary>
		/// Clears the flag back to null, so field 3 is dropped from the next serialization.
		/// </summary>
		public void ResetForceStopMirroring()
		{
			this.__pbn__ForceStopMirroring = null;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Only CtidTraderAccountId is passed to the builder. ForceStopMirroring and PayloadType
        /// are not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(CtidTraderAccountId, nameof(CtidTraderAccountId));
		}
	}
}
