// Stand-in for Mono.Android's Android.Views.InputMethods, Android.Content.PM and Android.Manifest.
using Android.OS;

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
	public enum ShowFlags { None = 0, Implicit = 1, Forced = 2 }

	/// <summary>There is no soft keyboard here: hiding it only says whether the window was there.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
		public bool ShowSoftInput(Android.Views.View view, ShowFlags flags) => view?.IsFocused == true && view.IsAttachedToWindow;
	}
}

namespace Android.OS
{
	public sealed class LocaleList : Java.Lang.Object
	{
		readonly Java.Util.Locale[] locales;
		/// <summary>
		/// A null array gives an empty list here, and null or repeated locales are kept, while
		/// Android's constructor throws for both.
		/// </summary>
		public LocaleList(params Java.Util.Locale[] list) { locales = list ?? new Java.Util.Locale[0]; }
		public static LocaleList Default { get; set; } = new LocaleList(Java.Util.Locale.Default);
		public int Size() => locales.Length;
		public Java.Util.Locale Get(int index) => locales[index];
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5,
		SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10, UserLandscape = 11, UserPortrait = 12, FullUser = 13, Locked = 14 }
	[System.Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128 }

	/// <summary>The installed packages: on this host only the app itself, whose version is its assembly's.</summary>
	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo(string packageName, [Android.Runtime.GeneratedEnum] PackageInfoFlags flags)
		{
			if (packageName != Android.App.Application.Context?.PackageName) throw new NameNotFoundException(packageName);
			var v = Android.App.Application.Context.GetType().Assembly.GetName().Version;
			return new PackageInfo { PackageName = packageName, VersionName = v?.ToString(3), LongVersionCode = v?.Major ?? 0 };
		}
		public ApplicationInfo GetApplicationInfo(string packageName, [Android.Runtime.GeneratedEnum] PackageInfoFlags flags) =>
			packageName == Android.App.Application.Context?.PackageName ? new ApplicationInfo { PackageName = packageName } : throw new NameNotFoundException(packageName);
		/// <summary>The activities that take the intent: the app's own, named explicitly; no other app is installed.</summary>
		public System.Collections.Generic.IList<ResolveInfo> QueryIntentActivities(Intent intent, [Android.Runtime.GeneratedEnum] PackageInfoFlags flags) =>
			intent.Component == null ? new System.Collections.Generic.List<ResolveInfo>() : new System.Collections.Generic.List<ResolveInfo> { new ResolveInfo() };
		/// <summary>The app's launcher: its activity marked MainLauncher, else its one declared activity; none for other packages.</summary>
		public Intent GetLaunchIntentForPackage(string packageName)
		{
			var app = Android.App.Application.Context;
			if (app == null || packageName != app.PackageName) return null;
			System.Type[] types;
			try { types = app.GetType().Assembly.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = System.Array.FindAll(e.Types, t => t != null); }
			var declared = System.Array.FindAll(types, t => !t.IsAbstract && typeof(Android.App.Activity).IsAssignableFrom(t) && System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(t) != null);
			var launcher = System.Array.Find(declared, t => System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(t).MainLauncher) ?? (declared.Length == 1 ? declared[0] : null);
			if (launcher == null) return null;
			// The intent carries no flags, while Android's launch intent also sets
			// FLAG_ACTIVITY_NEW_TASK.
			var intent = new Intent(app, launcher) { Action = Intent.ActionMain };
			intent.AddCategory(Intent.CategoryLauncher);
			return intent;
		}

		public class NameNotFoundException : Android.Util.AndroidException { public NameNotFoundException(string name) : base(name) { } }
	}
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public long LongVersionCode { get; set; }
	}
	public class ApplicationInfo : Java.Lang.Object { public string PackageName { get; set; } public bool Enabled { get; set; } = true; }
	public class ActivityInfo : Java.Lang.Object { public string Name { get; set; } }
	public class ResolveInfo : Java.Lang.Object { }
}

namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception { public AndroidException(string message) : base(message) { } }
}

namespace Java.IO
{
	/// <summary>A path on the host's file system.</summary>
	public class File : Java.Lang.Object
	{
		public File(string pathname) { Path = pathname; }
		internal static File Dir(string path) { System.IO.Directory.CreateDirectory(path); return new File(path); }
		public string Path { get; }
		/// <summary>
		/// GetFullPath also folds "." and ".." segments, which Java's getAbsolutePath leaves in
		/// place.
		/// </summary>
		public string AbsolutePath => System.IO.Path.GetFullPath(Path);
		public string Name => System.IO.Path.GetFileName(Path);
		public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
		public bool Mkdirs() { if (Exists()) return false; System.IO.Directory.CreateDirectory(Path); return true; }
		public long Length() => System.IO.File.Exists(Path) ? new System.IO.FileInfo(Path).Length : 0;
		/// <summary>
		/// Only files are deleted, so a directory gives false, while Java's File.delete also
		/// removes an empty directory.
		/// </summary>
		public bool Delete() { if (System.IO.File.Exists(Path)) { System.IO.File.Delete(Path); return true; } return false; }
	}
	public class IOException : Java.Lang.Exception { public IOException(string message) : base(message) { } }
	public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }
}

namespace Android
{
	/// <summary>The framework's own resource ids (android.R), with their platform values.</summary>
	public static class Resource
	{
		public static class Id { public const int Content = 16908290; public const int Home = 16908332; }
		public static class Color { public const int White = 17170443; public const int Black = 17170444; public const int Transparent = 17170445; }
		public static class Attribute
		{
			public const int TextAppearance = 16842804; public const int StateEnabled = 16842910; public const int StateChecked = 16842912;
			public const int StatePressed = 16842919; public const int Src = 16843033; public const int Text = 16843087;
			public const int InputType = 16843296; public const int SelectableItemBackground = 16843534;
		}
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}
}

namespace Java.Util
{
	/// <summary>A language (and country), as a .NET culture name.</summary>
	public sealed class Locale : Java.Lang.Object
	{
		public Locale(string language) : this(language, "") { }
		public Locale(string language, string country) { Language = (language ?? "").ToLowerInvariant(); Country = (country ?? "").ToUpperInvariant(); }
		public string Language { get; }
		public string Country { get; }
		/// <summary>
		/// Only the UI culture's two-letter language is taken, and the country stays empty even
		/// when the culture has one.
		/// </summary>
		public static Locale Default { get; set; } = new Locale(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "");
		internal bool IsRightToLeft { get { try { return new System.Globalization.CultureInfo(Language).TextInfo.IsRightToLeft; } catch (System.Globalization.CultureNotFoundException) { return false; } } }
		public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;
		/// <summary>
		/// An empty language gives an empty tag here, where Java's toLanguageTag gives "und".
		/// </summary>
		public string ToLanguageTag() => Country.Length == 0 ? Language : Language + "-" + Country;
	}

	public class ArrayList : Java.Lang.Object
	{
		readonly System.Collections.Generic.List<Java.Lang.Object> items = new();
		public bool Add(Java.Lang.Object item) { items.Add(item); return true; }
	}
}

namespace Org.Apache.Http
{
	/// <summary>The legacy Apache HTTP client that Android ships for old Google Maps versions; only the type that loads it.</summary>
	public class ProtocolVersion : Java.Lang.Object
	{
		public ProtocolVersion(string protocol, int major, int minor) { }
	}
}

namespace Android.Net
{
	/// <summary>Network byte counts per app: this host counts none.</summary>
	public static class TrafficStats
	{
		public const long Unsupported = -1;
		public static long GetUidRxBytes(int uid) => Unsupported;
		public static long GetUidTxBytes(int uid) => Unsupported;
	}
}

namespace Android.Webkit
{
	/// <summary>File extensions and MIME types, from the usual table.</summary>
	public class MimeTypeMap : Java.Lang.Object
	{
		/// <summary>
		/// Only these extensions are known, and any other gives null in both directions, while
		/// Android's map covers many more types.
		/// </summary>
		static readonly (string ext, string mime)[] table =
		{
			("txt", "text/plain"), ("html", "text/html"), ("htm", "text/html"), ("csv", "text/comma-separated-values"), ("xml", "text/xml"),
			("json", "application/json"), ("pdf", "application/pdf"), ("zip", "application/zip"), ("doc", "application/msword"),
			("docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"), ("xls", "application/vnd.ms-excel"),
			("xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"), ("jpg", "image/jpeg"), ("jpeg", "image/jpeg"),
			("png", "image/png"), ("gif", "image/gif"), ("webp", "image/webp"), ("bmp", "image/bmp"), ("heic", "image/heic"), ("svg", "image/svg+xml"),
			("mp3", "audio/mpeg"), ("wav", "audio/x-wav"), ("mp4", "video/mp4"), ("3gp", "video/3gpp"), ("apk", "application/vnd.android.package-archive")
		};
		public static MimeTypeMap Singleton { get; } = new MimeTypeMap();
		public string GetMimeTypeFromExtension(string extension) => System.Array.Find(table, e => e.ext == extension?.ToLowerInvariant()).mime;
		public string GetExtensionFromMimeType(string mimeType) => System.Array.Find(table, e => e.mime == mimeType?.ToLowerInvariant()).ext;
		public bool HasExtension(string extension) => GetMimeTypeFromExtension(extension) != null;
		/// <summary>The extension of the URL's last path segment (query and fragment cut off), lower case as written; "" when none.</summary>
		public static string GetFileExtensionFromUrl(string url)
		{
			if (string.IsNullOrEmpty(url)) return "";
			var path = url.Split('#')[0].Split('?')[0];
			var name = path.Substring(path.LastIndexOf('/') + 1);
			int dot = name.LastIndexOf('.');
			return dot >= 0 && System.Text.RegularExpressions.Regex.IsMatch(name, @"^[a-zA-Z_0-9\.\-\(\)%]+$") ? name.Substring(dot + 1) : "";
		}
	}
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public interface IMediaColumns { const string DisplayName = "_display_name"; const string MimeType = "mime_type"; }
		public static class Downloads { public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/downloads"); }
		public static class MediaColumns
		{
			public const string DisplayName = "_display_name";
			public const string Size = "_size";
			public const string MimeType = "mime_type";
		}
	}
}
