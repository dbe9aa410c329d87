/*
 * Error whose message asks the user to update an app version that is no longer supported.
 */
using Common.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.Authentication
{
    public class VersionMismatchError : Error
    {
        public VersionMismatchError() : base(MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate)
        {
        }
    }
}
