// Stand-in for Xamarin.Essentials (Android): Permissions, with each platform permission naming the Android
// permissions it needs.
namespace Xamarin.Essentials
{
	public static partial class Permissions
	{
		public abstract class BasePermission { }

		public class BasePlatformPermission : BasePermission
		{
			public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];
		}

		/// <summary>Granted when every runtime permission the type needs is granted; the host grants none.</summary>
		public static System.Threading.Tasks.Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePlatformPermission, new()
		{
			foreach (var (permission, isRuntime) in new TPermission().RequiredPermissions)
				if (isRuntime && Android.App.Application.Context?.CheckSelfPermission(permission) != Android.Content.PM.Permission.Granted)
					return System.Threading.Tasks.Task.FromResult(PermissionStatus.Denied);
			return System.Threading.Tasks.Task.FromResult(PermissionStatus.Granted);
		}
	}

	public enum PermissionStatus { Unknown = 0, Denied = 1, Disabled = 2, Granted = 3, Restricted = 4 }
}
