/*
 * One kind per method of IDroidConnectivityInfoLogger; Reset matches the call that receives the
 * full network list.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	public enum DroidConnectivityCallbackKind
	{
		OnAvailable,
		OnBlockedStatusChanged,
		OnCapabilitiesChanged,
		OnLinkPropertiesChanged,
		OnLosing,
		OnLost,
		OnUnavailable,
		Reset
	}
}
