/*
 * Formats the first phone code of the profile's country as "+code ", with a trailing space.
 */
namespace Common.Domain.Extensions
{
    using System.Linq;
    using CId.ProfileManagement;
    using static Core.Framework.Extension.Extensions.StringExtensions;

    public static class KycProfileExtensions
    {
        public static string GetCountryPhoneCode(this IKycProfile kycProfile)
        {
            // A null Country or Phones gives null. The profile itself must be non-null.
            var phoneCode = kycProfile.Country?.Phones?.FirstOrDefault();
            if (!phoneCode.IsNullOrEmpty())
            {
                return "+" + phoneCode + " ";
            }

            // Null or empty codes come back as they are, so callers never get a bare "+ ".
            return phoneCode;
        }
    }
}
