/*
 * Distinguishes news rows from news header rows.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
	public enum NewsInfoTypeKind
	{
		NewsInfo,
		NewsInfoHeader
	}
}
