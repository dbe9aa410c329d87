/*
 * Provider privacy choice: reachable through an invite link, or with no limits.
 */
namespace Common.Domain.Copy.StrategyProviders
{
	public enum PrivacySettings
	{
		InviteLink,
		NoLimits
	}
}
