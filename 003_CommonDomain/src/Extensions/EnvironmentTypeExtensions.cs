using Common.Domain.Account;

namespace Common.Domain.Extensions
{
    public static class EnvironmentTypeExtensions
    {
        /// <summary>
        /// The English name of the environment ("Demo", "Live"), for logs and texts that are not
        /// translated.
        /// </summary>
        public static string ToNonLocalizedString(this EnvironmentType environmentType)
        {
            return environmentType == EnvironmentType.Live ? "Live" : "Demo";
        }
    }
}
