/*
 * Formats an external-token authentication result for logs, printing "null" for a missing result
 * and an empty UserId when the profile is absent.
 */
using Common.Domain.CId.Authentication;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
    public static class CIdExternalTokenAuthenticationResultExtensions
    {
        public static string FormatForLog(this CIdExternalTokenAuthenticationResult result)
        {
            return result == null ? "null" : 
                $"Succeed: {result.Succeed}, IsNewlyCreated: {result.IsNewlyCreated}, UserId: {result.Profile?.UserId.ToStringOrNullValue("<NULL>")}";
        }    
    }
}
