namespace Core.Framework.Extension.Application.Configuration
{
	/// <summary>
	/// The cross-broker family a build belongs to.
	/// </summary>
	public enum CrossBrokerType
	{
		CBraltar,
	}

	/// <summary>
	/// Whether account creation opens a browser.
	/// </summary>
	public enum AccountCreationBrowserBehavior
	{
		Disabled,
	}

	/// <summary>
	/// Settings of the embedded deposit and withdrawal pages of a build; a build without them leaves it
	/// null.
	/// </summary>
	public sealed class EmbeddedDepositWithdrawalConfiguration
	{
	}
}
