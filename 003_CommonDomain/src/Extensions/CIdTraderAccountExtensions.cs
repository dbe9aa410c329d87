/*
 * Extension helpers on ICIdTraderAccount that build text labels for an account, read its
 * environment, and compare identities. An account and a follower, or two accounts, count as the
 * same only when trader login, plant id and environment all match. IsLive alone decides between
 * Live and Demo.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers;
using Common.Domain.Account;

namespace Common.Domain.Extensions
{
    public static class CIdTraderAccountExtensions
    {
		public static string GetEnvironmentAndLoginFormatted(this ICIdTraderAccount cIdTraderAccount)
		{
			// A null account gives an empty label instead of throwing.
			if (cIdTraderAccount == null)
			{
				return string.Empty;
			}

            // Uses the localized Demo or Live word, unlike GetAccountText, which uses the
            // non-localized environment name.
            return $"{cIdTraderAccount.IsLive.IsLiveToLocalizedDemoOrLive()} - {cIdTraderAccount.TraderLogin}";
		}

		/// <summary>
		/// Both arguments must be non-null, because their members are read directly.
		/// </summary>
		public static bool IsTraderAccountFor(this ICIdTraderAccount account, IFollower follower)
		{
			return account.TraderLogin == follower.TraderLogin
				&& account.PlantId == follower.PlantId
				&& account.Environment == follower.Environment;
		}

		/// <summary>
		/// Both accounts must be non-null. All three fields must match, so the same login on
		/// another plant or environment is a different account.
		/// </summary>
		public static bool IsSameAccount(this ICIdTraderAccount account1, ICIdTraderAccount account2)
		{
			return account1.TraderLogin == account2.TraderLogin
				&& account1.PlantId == account2.PlantId
				&& account1.Environment == account2.Environment;
		}

        public static EnvironmentType GetEnvironmentType(this ICIdTraderAccount account)
        {
            return account.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;
        }
        
        public static string GetAccountText(this ICIdTraderAccount account)
        {
            if (account == null)
            {
                return string.Empty;
            }

            return $"{account.GetEnvironmentType().ToNonLocalizedString()} {account.TraderLogin}";
        }

        /// <summary>
        /// This overload tolerates a null account and returns the caller's default, which is Demo
        /// unless one is given.
        /// </summary>
        public static EnvironmentType GetEnvironmentTypeOrDefault(this ICIdTraderAccount account, EnvironmentType @default = EnvironmentType.Demo)
        {
            if (account == null)
            {
                return @default;
            }

            return account.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;
        }
	}
}
