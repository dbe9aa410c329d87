// Stand-in for Mono.Android's Android.Content.Context and ContextWrapper: the app's handle on the host
// (resources, services, starting activities, its data folder).
using System;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		public const string LayoutInflaterService = "layout_inflater";
		public const string InputMethodService = "input_method";
		public const string AlarmService = "alarm";
		public const string ActivityService = "activity";
		public const string NotificationService = "notification";
		public const string ClipboardService = "clipboard";
		static Android.App.AlarmManager alarmManager;

		protected Context() { }
		protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public virtual Resources Resources => Resources.Host;
		public virtual Context ApplicationContext => this;
		public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
		public Drawable GetDrawable(int id) => Resources.GetDrawable(id, null);
		public virtual Resources.Theme Theme { get; } = new Resources.Theme();
		/// <summary>The host grants no runtime permission.</summary>
		public Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Denied;
		public TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new TypedArray(set, attrs, Resources);
		/// <summary>A context whose resources have the given configuration.</summary>
		public virtual Context CreateConfigurationContext(Configuration overrideConfiguration) => new ConfiguredContext(this, overrideConfiguration);
		sealed class ConfiguredContext : ContextWrapper
		{
			readonly Resources resources;
			public ConfiguredContext(Context @base, Configuration configuration) : base(@base) { resources = new Resources(@base.Resources, configuration); }
			public override Resources Resources => resources;
		}
		public virtual Java.Lang.Object GetSystemService(string name) => name switch
		{
			LayoutInflaterService => Android.Views.LayoutInflater.From(this),
			InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
			AlarmService => alarmManager ??= new Android.App.AlarmManager(),
			ActivityService => new Android.App.ActivityManager(),
			ClipboardService => ClipboardManager.Device,
			NotificationService => Android.App.NotificationManager.Device,
			_ => null
		};
		public virtual void StartActivity(Intent intent) => Android.App.Application.Host.StartActivity(intent);
		public virtual ComponentName StartService(Intent service) { Android.App.Application.Host.StartService(service); return service.Component == null ? null : new ComponentName(PackageName, service.Component.FullName); }
		public virtual bool StopService(Intent name) => Android.App.Application.Host.StopService(name);
		public virtual void SendBroadcast(Intent intent) => Android.App.Application.Host.SendBroadcast(intent);
		public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
		public virtual string PackageName => Android.App.Application.Host?.GetType().Assembly.GetName().Name?.ToLowerInvariant();
		/// <summary>The app's data folder, which holds its files, cache and shared_prefs folders, as Android keeps one per app: the
		/// host names it (its --data-dir), else it is a fresh temporary folder of this process, removed when the process ends, so
		/// that processes side by side share nothing.</summary>
		public static string DataDirectory { get; internal set; } = FreshDataDirectory();
		static string FreshDataDirectory()
		{
			var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-host", Guid.NewGuid().ToString("N"));
			AppDomain.CurrentDomain.ProcessExit += (_, _) =>
			{
				try { if (DataDirectory == path && System.IO.Directory.Exists(path)) System.IO.Directory.Delete(path, true); }
				catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException) { }
			};
			return path;
		}
		public virtual Java.IO.File FilesDir => Java.IO.File.Dir(Path("files"));
		public virtual Java.IO.File CacheDir => Java.IO.File.Dir(Path("cache"));
		internal static string Path(string name) => System.IO.Path.Combine(DataDirectory, name);

		/// <summary>The preferences file of that name (null: the default one) in the data folder; every call with one name shares one store.</summary>
		public virtual ISharedPreferences GetSharedPreferences(string name, [Android.Runtime.GeneratedEnum] FileCreationMode mode) => new SharedPreferences(name ?? PackageName + "_preferences");
		public string GetString(int resId) => Resources.GetString(resId);
	}

	public class ContextWrapper : Context
	{
		Context baseContext;
		public ContextWrapper(Context @base) { baseContext = @base; }
		protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		protected virtual void AttachBaseContext(Context @base) => baseContext = @base;
		public override Context ApplicationContext => baseContext?.ApplicationContext ?? this;
	}

	/// <summary>The device's content store: the secure settings, with an Android id made once per resolver, and the media store's
	/// Downloads collection (device-wide, in memory).</summary>
	public class ContentResolver : Java.Lang.Object
	{
		/// <summary>The MIME type of a Downloads row; other content has no provider here, so none.</summary>
		public string GetType(Android.Net.Uri url) => MediaStoreDownloads.Find(url) is { } row ? row.Values.GetAsString(Android.Provider.MediaStore.IMediaColumns.MimeType) : null;
		/// <summary>Rows of a content provider: a Downloads row; null for other content, as Android answers for an unknown authority.</summary>
		public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => MediaStoreDownloads.Query(uri);
		/// <summary>A file: URI opens the file, a Downloads row its content; other content: URIs have no provider here.</summary>
		public System.IO.Stream OpenInputStream(Android.Net.Uri uri) =>
			uri?.Scheme == "file" ? System.IO.File.OpenRead(uri.Path) : MediaStoreDownloads.Find(uri) is { } row ? new System.IO.MemoryStream(row.Data, false) : throw new Java.IO.FileNotFoundException($"No content provider: {uri}");
		public System.IO.Stream OpenOutputStream(Android.Net.Uri uri) =>
			uri?.Scheme == "file" ? System.IO.File.Create(uri.Path) : MediaStoreDownloads.Find(uri) is { } row ? new RowStream(row) : throw new Java.IO.FileNotFoundException($"No content provider: {uri}");
		internal readonly System.Collections.Generic.Dictionary<string, string> SecureSettings = new() { ["android_id"] = Guid.NewGuid().ToString("N").Substring(0, 16) };
		/// <summary>A new row of the Downloads collection (the only collection taking inserts here); null for other URIs.</summary>
		public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) => MediaStoreDownloads.Insert(url, values);
		public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, Android.OS.Bundle queryArgs, Android.OS.CancellationSignal cancellationSignal) => MediaStoreDownloads.Query(uri);

		/// <summary>Writes the row's content when closed.</summary>
		sealed class RowStream : System.IO.MemoryStream
		{
			readonly MediaStoreDownloads.Row row;
			public RowStream(MediaStoreDownloads.Row row) { this.row = row; }
			protected override void Dispose(bool disposing) { if (disposing) row.Data = ToArray(); base.Dispose(disposing); }
		}

		static class MediaStoreDownloads
		{
			public sealed class Row { public ContentValues Values; public byte[] Data = new byte[0]; }
			static readonly System.Collections.Generic.Dictionary<string, Row> rows = new();
			static int lastId;
			static string Collection => Android.Provider.MediaStore.Downloads.ExternalContentUri.ToString();
			public static Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
			{
				if (url?.ToString() != Collection) return null;
				lock (rows) { var uri = Collection + "/" + ++lastId; rows[uri] = new Row { Values = values }; return Android.Net.Uri.Parse(uri); }
			}
			public static Row Find(Android.Net.Uri uri) { lock (rows) return uri != null && rows.TryGetValue(uri.ToString(), out var row) ? row : null; }
			public static Android.Database.ICursor Query(Android.Net.Uri uri) => Find(uri) is { } row ? new RowCursor(row.Values) : null;
		}

		/// <summary>A cursor over one row's columns.</summary>
		sealed class RowCursor : Java.Lang.Object, Android.Database.ICursor
		{
			readonly string[] columns; readonly string[] values; int position = -1;
			public RowCursor(ContentValues row) { columns = new string[row.Size()]; values = new string[columns.Length]; int i = 0; foreach (var key in row.KeySet()) { columns[i] = key; values[i++] = row.GetAsString(key); } }
			public int Count => 1;
			public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
			public bool MoveToFirst() { position = 0; return true; }
			public bool MoveToNext() => ++position == 0;
			public string GetString(int columnIndex) => position == 0 ? values[columnIndex] : throw new Java.Lang.IllegalStateException("Cursor is not on a row");
			public void Close() { }
		}
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public static class System
		{
			public static Android.Net.Uri DefaultNotificationUri { get; } = Android.Net.Uri.Parse("content://settings/system/notification_sound");
		}
		public static class Secure
		{
			public const string AndroidId = "android_id";
			public static string GetString(Android.Content.ContentResolver resolver, string name) => resolver.SecureSettings.TryGetValue(name, out var v) ? v : null;
		}
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Content
{
	/// <summary>The column values of a content row.</summary>
	public sealed class ContentValues : Java.Lang.Object
	{
		readonly System.Collections.Generic.Dictionary<string, string> values = new();
		public void Put(string key, string value) => values[key] = value;
		public string GetAsString(string key) => values.TryGetValue(key, out var v) ? v : null;
		public int Size() => values.Count;
		public System.Collections.Generic.ICollection<string> KeySet() => values.Keys;
	}
}
