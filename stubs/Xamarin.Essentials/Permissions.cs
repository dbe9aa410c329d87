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
	}
}
