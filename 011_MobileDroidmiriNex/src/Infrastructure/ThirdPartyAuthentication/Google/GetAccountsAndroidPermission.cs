/*
 * Declares a Xamarin.Essentials permission for GET_ACCOUNTS, marked as a runtime permission.
 * Checking or requesting it through the Permissions API therefore goes through Android's runtime
 * permission flow rather than relying only on the manifest.
 */
using Android.Content.PM;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using Permission = Android.Content.PM.Permission;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GetAccountsAndroidPermission : Xamarin.Essentials.Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new[]
                                                                                            {
                                                                                                (Android.Manifest.Permission.GetAccounts, true)
                                                                                            };
    }
}
