/*
 * Request message describing a new demo trader account, serialized with protobuf-net. Country,
 * phone number and leverage (fields 2–4) are required and always written. Every other field sits
 * behind a nullable or nullable-reference backing field. Its ShouldSerialize method tells
 * protobuf-net whether to write the field, and its Reset method returns it to unset. Log forwards
 * most fields to the builder, and each optional one goes with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHCreateDemoTraderAccountReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbnExtensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbnExtensionData, createIfMissing);
		}
		/// <summary>
		/// Null until assigned. The getter then falls back to CH_CREATE_DEMO_TRADER_ACCOUNT_REQ, so
		/// the type reads correctly while field 1 is left off the wire.
		/// </summary>
		private ProtoCHPayloadType? __pbnPayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CREATE_DEMO_TRADER_ACCOUNT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbnPayloadType ?? ProtoCHPayloadType.CH_CREATE_DEMO_TRADER_ACCOUNT_REQ;
			}
			set
			{
				this.__pbnPayloadType = new ProtoCHPayloadType?(value);
			}
		}
		public bool ShouldSerializePayloadType()
		{
			return this.__pbnPayloadType != null;
		}
		public void ResetPayloadType()
		{
			this.__pbnPayloadType = null;
		}

		/// <summary>
		/// IsRequired makes protobuf-net write these fields even when they hold zero or their
		/// default.
		/// </summary>
		[ProtoMember(2, Name = @"countryId", IsRequired = true)]
		public long CountryId { get; set; }

		[ProtoMember(3, Name = @"phoneNumber", IsRequired = true)]
		public string PhoneNumber { get; set; }

		[ProtoMember(4, Name = @"leverage", IsRequired = true)]
		public int Leverage { get; set; }

		/// <summary>
		/// Null means absent. A new request reads Balance as 0 and ShouldSerializeBalance returns
		/// false. Assigning Balance = 0 stores 0, flips the flag to true and writes field 5 with
		/// value 0.
		/// </summary>
		private long? __pbnBalance;

		[ProtoMember(5, Name = @"balance")]
		public long Balance
		{
			get
			{
				return this.__pbnBalance ?? default;
			}
			set
			{
				this.__pbnBalance = value;
			}
		}
		public bool ShouldSerializeBalance()
		{
			return this.__pbnBalance != null;
		}
		public void ResetBalance()
		{
			this.__pbnBalance = null;
		}

		private string __pbnDepositCurrency;

		[ProtoMember(6, Name = @"depositCurrency")]
		[DefaultValue("")]
		public string DepositCurrency
		{
			// An unset currency reads as an empty string. Assigning null through the setter
			// returns the field to unset, while assigning "" marks it present and gets it written.
			get
			{
				return this.__pbnDepositCurrency ?? "";
			}
			set
			{
				this.__pbnDepositCurrency = value;
			}
		}
		public bool ShouldSerializeDepositCurrency()
		{
			return this.__pbnDepositCurrency != null;
		}
		public void ResetDepositCurrency()
		{
			this.__pbnDepositCurrency = null;
		}

		/// <summary>
		/// Follows the same null-means-absent rule as DepositCurrency. Password and PayloadType are
		/// the only members Log does not report.
		/// </summary>
		private string __pbnPassword;

		[ProtoMember(7, Name = @"password")]
		[DefaultValue("")]
		public string Password
		{
			get
			{
				return this.__pbnPassword ?? "";
			}
			set
			{
				this.__pbnPassword = value;
			}
		}
		public bool ShouldSerializePassword()
		{
			return this.__pbnPassword != null;
		}
		public void ResetPassword()
		{
			this.__pbnPassword = null;
		}

		private ProtoCHTraderAccountType? __pbnAccountType;

		[ProtoMember(8, Name = @"accountType")]
		[DefaultValue(ProtoCHTraderAccountType.HEDGED)]
		public ProtoCHTraderAccountType AccountType
		{
			// When unset, the getter returns the enum's zero value, and ShouldSerializeAccountType
			// stays false, so field 8 is not written.
			get
			{
				return this.__pbnAccountType ?? default;
			}
			set
			{
				this.__pbnAccountType = value;
			}
		}
		public bool ShouldSerializeAccountType()
		{
			return this.__pbnAccountType != null;
		}
		public void ResetAccountType()
		{
			this.__pbnAccountType = null;
		}

		private string __pbnPlantId;

		[ProtoMember(9, Name = @"plantId")]
		[DefaultValue("")]
		public string PlantId
		{
			get
			{
				return this.__pbnPlantId ?? "";
			}
			set
			{
				this.__pbnPlantId = value;
			}
		}
		public bool ShouldSerializePlantId()
		{
			return this.__pbnPlantId != null;
		}
		public void ResetPlantId()
		{
			this.__pbnPlantId = null;
		}

		private string __pbnBrokerName;

		[ProtoMember(10, Name = @"brokerName")]
		[DefaultValue("")]
		public string BrokerName
		{
			get
			{
				return this.__pbnBrokerName ?? "";
			}
			set
			{
				this.__pbnBrokerName = value;
			}
		}
		public bool ShouldSerializeBrokerName()
		{
			return this.__pbnBrokerName != null;
		}
		public void ResetBrokerName()
		{
			this.__pbnBrokerName = null;
		}

		private ProtoCHTotalMarginCalculationType? __pbnTotalMarginCalculationType;

		[ProtoMember(11, Name = @"totalMarginCalculationType")]
		[DefaultValue(ProtoCHTotalMarginCalculationType.MAX)]
		public ProtoCHTotalMarginCalculationType TotalMarginCalculationType
		{
			get
			{
				// Same pattern as AccountType: the enum's zero value when unset, and field 11 is
				// written only after assignment.
				return this.__pbnTotalMarginCalculationType ?? default;
			}
			set
			{
				this.__pbnTotalMarginCalculationType = value;
			}
		}
		public bool ShouldSerializeTotalMarginCalculationType()
		{
			return this.__pbnTotalMarginCalculationType != null;
		}
		public void ResetTotalMarginCalculationType()
		{
			this.__pbnTotalMarginCalculationType = null;
		}

        /// <summary>
        /// Calls are chained on the builder. Optional members pass their ShouldSerialize result
        /// along with the value, while required ones pass the value alone. Balance goes through
        /// SecureProperty rather than Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
			builder.Property(AccountType, ShouldSerializeAccountType(), nameof(AccountType))
				.SecureProperty(Balance, ShouldSerializeBalance(), nameof(Balance))
				.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
				.Property(CountryId, nameof(CountryId))
				.Property(DepositCurrency, ShouldSerializeDepositCurrency(), nameof(DepositCurrency))
				.Property(Leverage, nameof(Leverage))
				.Property(PhoneNumber, nameof(PhoneNumber))
				.Property(PlantId, ShouldSerializePlantId(), nameof(PlantId))
				.Property(TotalMarginCalculationType, ShouldSerializeTotalMarginCalculationType(), nameof(TotalMarginCalculationType));
        }

        /// <summary>
        /// Exposes the payload type as its numeric enum value. Because the getter falls back to the
        /// request constant, this yields a number even when field 1 was never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
