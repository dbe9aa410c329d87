/*
 * Holds a user profile message for protobuf-net. The three required members (UserId, Email,
 * Nickname) are plain auto-properties. Each optional member keeps a nullable backing field, so
 * "never set" stays distinct from a value equal to the default. The public getters hide that
 * distinction by returning a fallback (empty string, zero or CTID_NEW), while the
 * ShouldSerialize/Reset pair for each member reports and clears it. Log hands every member to an
 * IProtoLogBuilder, passing the presence flag for the optional ones.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHCtidProfile : IExtensible, ILoggableProtoObject
	{
		/// <summary>
		/// Holds fields read from the wire that this class does not declare; it stays null until
		/// Extensible.GetExtensionObject is asked with createIfMissing set.
		/// </summary>
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Null means absent. The AvatarUrl getter turns null into "", but ShouldSerializeAvatarUrl
		/// stays false, so an explicit "" and an unset value are different states.
		/// </summary>
		private string __pbn__AvatarUrl;

		private string __pbn__AuthToken;

		private string __pbn__PreferredLanguage;

		private string __pbn__PreferredBrokerName;

		/// <summary>
		/// Nullable so that an unset timestamp (null) differs from an explicit 0, even though the
		/// getter returns 0 for both.
		/// </summary>
		private long? __pbn__UtcCreateTimestamp;

		/// <summary>
		/// While null, the CtidStatus getter returns CTID_NEW, the same value named in its
		/// DefaultValue attribute.
		/// </summary>
		private ProtoCHCtidStatus? __pbn__CtidStatus;

		private long? __pbn__UtcLastLoginTimestamp;

		private string __pbn__SpecificBrokerName;

		/// <summary>
		/// Required members have no backing field or presence check, so a default 0 or null cannot
		/// be told apart from a real value; Log passes them without a flag.
		/// </summary>
		[ProtoMember(1, Name = "userId", IsRequired = true)]
		public long UserId { get; set; }

		[ProtoMember(2, Name = "email", IsRequired = true)]
		public string Email { get; set; }

		[ProtoMember(3, Name = "nickname", IsRequired = true)]
		public string Nickname { get; set; }

		[ProtoMember(4, Name = "avatarUrl")]
		[DefaultValue("")]
		public string AvatarUrl
		{
			get
			{
				return __pbn__AvatarUrl ?? "";
			}
			set
			{
				__pbn__AvatarUrl = value;
			}
		}

		/// <summary>
		/// protobuf-net consults ShouldSerialize{Name} to decide whether to write the field; this
		/// returns true for any non-null value, including "".
		/// </summary>
		public bool ShouldSerializeAvatarUrl()
		{
			return __pbn__AvatarUrl != null;
		}

		/// <summary>
		/// Puts the field back in the unset state: afterwards the getter yields "" and
		/// ShouldSerializeAvatarUrl returns false.
		/// </summary>
		public void ResetAvatarUrl()
		{
			__pbn__AvatarUrl = null;
		}

		[ProtoMember(5, Name = "authToken")]
		[DefaultValue("")]
		public string AuthToken
		{
			get
			{
				return __pbn__AuthToken ?? "";
			}
			set
			{
				__pbn__AuthToken = value;
			}
		}

		public bool ShouldSerializeAuthToken()
		{
			return __pbn__AuthToken != null;
		}

		public void ResetAuthToken()
		{
			__pbn__AuthToken = null;
		}

		[ProtoMember(6, Name = "preferredLanguage")]
		[DefaultValue("")]
		public string PreferredLanguage
		{
			get
			{
				return __pbn__PreferredLanguage ?? "";
			}
			set
			{
				__pbn__PreferredLanguage = value;
			}
		}

		public bool ShouldSerializePreferredLanguage()
		{
			return __pbn__PreferredLanguage != null;
		}

		public void ResetPreferredLanguage()
		{
			__pbn__PreferredLanguage = null;
		}

		[ProtoMember(7, Name = "preferredBrokerName")]
		[DefaultValue("")]
		public string PreferredBrokerName
		{
			get
			{
				return __pbn__PreferredBrokerName ?? "";
			}
			set
			{
				__pbn__PreferredBrokerName = value;
			}
		}

		public bool ShouldSerializePreferredBrokerName()
		{
			return __pbn__PreferredBrokerName != null;
		}

		public void ResetPreferredBrokerName()
		{
			__pbn__PreferredBrokerName = null;
		}

		[ProtoMember(8, Name = "utcCreateTimestamp")]
		public long UtcCreateTimestamp
		{
			get
			{
				// GetValueOrDefault maps the unset state to 0; call
				// ShouldSerializeUtcCreateTimestamp to tell it apart from a stored 0.
				return __pbn__UtcCreateTimestamp.GetValueOrDefault();
			}
			set
			{
				__pbn__UtcCreateTimestamp = value;
			}
		}

		public bool ShouldSerializeUtcCreateTimestamp()
		{
			return __pbn__UtcCreateTimestamp.HasValue;
		}

		public void ResetUtcCreateTimestamp()
		{
			__pbn__UtcCreateTimestamp = null;
		}

		[ProtoMember(9, Name = "ctidStatus")]
		[DefaultValue(ProtoCHCtidStatus.CTID_NEW)]
		public ProtoCHCtidStatus CtidStatus
		{
			get
			{
				// Example: a message without field 9 leaves this null, so the getter returns
				// CTID_NEW and ShouldSerializeCtidStatus returns false. Assigning CTID_NEW
				// explicitly gives the same value, but the flag becomes true and the field is
				// written.
				ProtoCHCtidStatus? protoCHCtidStatus = __pbn__CtidStatus;
				if (!protoCHCtidStatus.HasValue)
				{
					return ProtoCHCtidStatus.CTID_NEW;
				}
				return protoCHCtidStatus.GetValueOrDefault();
			}
			set
			{
				__pbn__CtidStatus = value;
			}
		}

		public bool ShouldSerializeCtidStatus()
		{
			return __pbn__CtidStatus.HasValue;
		}

		public void ResetCtidStatus()
		{
			__pbn__CtidStatus = null;
		}

		[ProtoMember(10, Name = "utcLastLoginTimestamp")]
		public long UtcLastLoginTimestamp
		{
			get
			{
				return __pbn__UtcLastLoginTimestamp.GetValueOrDefault();
			}
			set
			{
				__pbn__UtcLastLoginTimestamp = value;
			}
		}

		public bool ShouldSerializeUtcLastLoginTimestamp()
		{
			return __pbn__UtcLastLoginTimestamp.HasValue;
		}

		public void ResetUtcLastLoginTimestamp()
		{
			__pbn__UtcLastLoginTimestamp = null;
		}

		[ProtoMember(11, Name = "specificBrokerName")]
		[DefaultValue("")]
		public string SpecificBrokerName
		{
			get
			{
				return __pbn__SpecificBrokerName ?? "";
			}
			set
			{
				__pbn__SpecificBrokerName = value;
			}
		}

		public bool ShouldSerializeSpecificBrokerName()
		{
			return __pbn__SpecificBrokerName != null;
		}

		public void ResetSpecificBrokerName()
		{
			__pbn__SpecificBrokerName = null;
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through IExtensible; it
		/// lazily creates or returns the unknown-field store.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public void Log(IProtoLogBuilder builder)
		{
			// Members are logged in alphabetical order, not tag order. AuthToken, Email and
			// Nickname go through SecureProperty rather than Property, and the two timestamps go
			// through TimestampProperty. Each optional member carries its ShouldSerialize result,
			// so the builder can distinguish unset from default.
			builder.SecureProperty(AuthToken, ShouldSerializeAuthToken(), "AuthToken").Property(AvatarUrl, ShouldSerializeAvatarUrl(), "AvatarUrl").Property(CtidStatus, ShouldSerializeCtidStatus(), "CtidStatus")
				.SecureProperty(Email, "Email")
				.SecureProperty(Nickname, "Nickname")
				.Property(PreferredBrokerName, ShouldSerializePreferredBrokerName(), "PreferredBrokerName")
				.Property(PreferredLanguage, ShouldSerializePreferredLanguage(), "PreferredLanguage")
				.Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), "SpecificBrokerName")
				.Property(UserId, "UserId")
				.TimestampProperty(UtcCreateTimestamp, ShouldSerializeUtcCreateTimestamp(), "UtcCreateTimestamp")
				.TimestampProperty(UtcLastLoginTimestamp, ShouldSerializeUtcLastLoginTimestamp(), "UtcLastLoginTimestamp");
		}
	}
}
