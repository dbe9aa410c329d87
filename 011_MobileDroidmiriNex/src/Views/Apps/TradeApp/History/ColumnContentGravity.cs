/*
 * Whether a history column aligns its content to start or end.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
	public enum ColumnContentGravity
	{
		Start,
		End
	}
}
