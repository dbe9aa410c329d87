/*
 * Request message carrying a trader login and password hash, plus an optional plant id and broker
 * name, serialized with protobuf-net. TraderLogin and TraderPasswordHash are required and always
 * written. PlantId and BrokerName are written only when their backing fields are non-null. Log
 * reports all four, and the hash goes through SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHLinkTraderAccountReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_LINK_TRADER_ACCOUNT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_LINK_TRADER_ACCOUNT_REQ;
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
		/// Null means absent. The getter returns "" for an unset plant id, and assigning null
		/// through the setter or calling ResetPlantId stops field 2 from being written.
		/// </summary>
		private string __pbn__PlantId;

		[ProtoMember(2, Name = "plantId")]
		[DefaultValue("")]
		public string PlantId
		{
			get
			{
				return this.__pbn__PlantId ?? "";
			}
			set
			{
				this.__pbn__PlantId = value;
			}
		}
		public bool ShouldSerializePlantId()
		{
			return this.__pbn__PlantId != null;
		}
		public void ResetPlantId()
		{
			this.__pbn__PlantId = null;
		}

		/// <summary>
		/// The field numbers 3 and 4 are the wire identity of these members: renaming the
		/// properties keeps compatibility, but renumbering them does not.
		/// </summary>
		[ProtoMember(3, Name = "traderLogin", IsRequired = true)]
		public long TraderLogin { get; set; }

		[ProtoMember(4, Name = "traderPasswordHash", IsRequired = true)]
		public string TraderPasswordHash { get; set; }

		/// <summary>
		/// Field 5 uses the same null-means-absent rule as PlantId: it reads as "" when unset and
		/// is written only when non-null.
		/// </summary>
		private string __pbn__BrokerName;

		[ProtoMember(5, Name = "brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			get
			{
				return this.__pbn__BrokerName ?? "";
			}
			set
			{
				this.__pbn__BrokerName = value;
			}
		}
		public bool ShouldSerializeBrokerName()
		{
			return this.__pbn__BrokerName != null;
		}
		public void ResetBrokerName()
		{
			this.__pbn__BrokerName = null;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// BrokerName and PlantId are logged through their getters without presence flags, so an
        /// unset value is passed as an empty string.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(BrokerName, "BrokerName")
					   .Property(PlantId, "PlantId")
					   .Property(TraderLogin, "TraderLogin")
					   .SecureProperty(TraderPasswordHash, "TraderPasswordHash");
		}
	}
}
