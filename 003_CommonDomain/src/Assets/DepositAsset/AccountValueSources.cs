using Common.Domain.ValueSources;

namespace Common.Domain.Assets.DepositAsset
{
	/// <summary>The account's equity in USD; null while it cannot be converted.</summary>
	public interface IAccountEquityInUsdValueSource : IValueSourcePerDependency<decimal?>
	{
	}

	/// <summary>True while the account's margin level is low.</summary>
	public interface IAccountMarginLevelIsLowValueSource : IValueSourcePerDependency<bool>
	{
	}
}
