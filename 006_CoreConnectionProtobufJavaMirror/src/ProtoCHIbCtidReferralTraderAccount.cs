/*
 * Carries one trader account record for protobuf-net. Fields 1 to 11 are required and are written
 * on every serialization. The optional first name, last name and email strings keep track of
 * whether they were set separately from their value. Fields that this contract does not declare
 * are kept in the extension store. Log passes every field to a log builder, along with presence
 * flags for the optional strings.
 */
using Core.Connection.Protobuf.Common;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHIbCtidReferralTraderAccount : IExtensible, ILoggableProtoObject
	{
		/// <summary>
		/// protobuf-net fills this lazily with wire fields the contract does not declare, so they
		/// survive a read-then-write round trip. GetExtensionObject creates it only when
		/// createIfMissing is true.
		/// </summary>
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// These members are marked required, so protobuf-net writes them on every serialization
		/// even when they hold 0 or false. The optional fields below behave differently.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "ctidTraderAccountId")]
		
		public long CtidTraderAccountId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "plantId")]
		
		public string PlantId { get; set; }

		[ProtoMember(3, IsRequired = true, Name = "traderLogin")]
		
		public long TraderLogin { get; set; }

		[ProtoMember(4, IsRequired = true, Name = "traderId")]
		
		public long TraderId { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "live")]
		
		public bool Live { get; set; }

		[ProtoMember(6, IsRequired = true, Name = "brokerName")]
		
		public string BrokerName { get; set; }

		[ProtoMember(7, IsRequired = true, Name = "brokerTitle")]
		
		public string BrokerTitle { get; set; }

		[ProtoMember(8, IsRequired = true, Name = "depositCurrency")]
		
		public string DepositCurrency { get; set; }

		[ProtoMember(9, IsRequired = true, Name = "traderRegistrationTimestamp")]
		
		public long TraderRegistrationTimestamp { get; set; }

		[ProtoMember(10, IsRequired = true, Name = "utcAccountLinkedTimestamp")]
		
		public long UtcAccountLinkedTimestamp { get; set; }

		[ProtoMember(11, IsRequired = true, Name = "funded")]
		
		public bool Funded { get; set; }

		/// <summary>
		/// Null means the field was never set or was reset. The getter maps null to an empty
		/// string, so callers never receive null, while the null itself records that the field is
		/// absent.
		/// </summary>
		private string __pbn__FirstName;

		[ProtoMember(12, IsRequired = false, Name = "firstName")]
		[DefaultValue("")]
		public string FirstName
		{
			get { return this.__pbn__FirstName ?? ""; }
			set { this.__pbn__FirstName = value; }
		}
		/// <summary>
		/// protobuf-net calls this to decide whether to write field 12. Assigning "" makes it true,
		/// so an empty string is written. ResetFirstName or assigning null makes it false, so the
		/// field is omitted.
		/// </summary>
		public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
		public void ResetFirstName() => __pbn__FirstName = null;

		private string __pbn__LastName;

		[ProtoMember(13, IsRequired = false, Name = "lastName")]
		[DefaultValue("")]
		public string LastName
		{
			get { return this.__pbn__LastName ?? ""; }
			set { this.__pbn__LastName = value; }
		}
		public bool ShouldSerializeLastName() => __pbn__LastName != null;
		public void ResetLastName() => __pbn__LastName = null;

		private string __pbn__Email;

		[ProtoMember(14, IsRequired = false, Name = "email")]
		[DefaultValue("")]
		public string Email
		{
			get { return this.__pbn__Email ?? ""; }
			set { this.__pbn__Email = value; }
		}
		public bool ShouldSerializeEmail() => __pbn__Email != null;
		public void ResetEmail() => __pbn__Email = null;

		/// <summary>
		/// Required fields are passed in directly. The optional ones also pass their
		/// ShouldSerialize flag, so the builder can tell an unset value from an explicit empty
		/// string. Email goes through SecureProperty, and the two timestamps use TimestampProperty.
		/// </summary>
		public void Log(IProtoLogBuilder builder) => builder
				.Property(BrokerName, "BrokerName")
				.Property(BrokerTitle, "BrokerTitle")
				.Property(CtidTraderAccountId, "CtidTraderAccountId")
				.Property(DepositCurrency, "DepositCurrency")
				.SecureProperty(Email, ShouldSerializeEmail(), "Email")
				.Property(FirstName, ShouldSerializeFirstName(), "FirstName")
				.Property(Funded, "Funded")
				.Property(LastName, ShouldSerializeLastName(), "LastName")
				.Property(Live, "Live")
				.Property(PlantId, "PlantId")
				.Property(TraderId, "TraderId")
				.Property(TraderLogin, "TraderLogin")
				.TimestampProperty(TraderRegistrationTimestamp, "TraderRegistrationTimestamp")
				.TimestampProperty(UtcAccountLinkedTimestamp, "UtcAccountLinkedTimestamp")
				;
	}
}
