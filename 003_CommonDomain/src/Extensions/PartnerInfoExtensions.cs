/*
 * Finds the partner's redirect destination with a fixed display name and returns its URL, or null.
 */
using System.Linq;
using Common.Domain.Application.Configuration;

namespace Common.Domain.Extensions
{
    public static class PartnerInfoExtensions
    {
        public static string GetMiriNexWebLink(this IPartnerInfo partnerInfo)
        {
            // SingleOrDefault throws if several destinations share that name; none gives null.
            var mirinexWeb = partnerInfo.RedirectDestinations.SingleOrDefault(r => r.DisplayName == "miriNex Web");
            return mirinexWeb?.Url;
        }
    }
}
