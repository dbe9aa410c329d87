/*
 * Alert delivery kinds: email only, push and email, or margin call.
 */
namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public enum AlertTypeKind
	{
		EmailOnly,
		PushAndEmail,
		MarginCall
	}
}
