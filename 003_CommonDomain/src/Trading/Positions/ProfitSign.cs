/*
 * Sign of a profit; Positive, not Zero, is the default value.
 */
namespace Common.Domain.Trading.Positions
{
	public enum ProfitSign
	{
		Positive,
		Negative,
		Zero
	}
}
