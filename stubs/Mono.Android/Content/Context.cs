// Stand-in for Mono.Android's Android.Content.Context and ContextWrapper: the app's handle on the host
// (resources, services, starting activities).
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

		protected Context() { }
		protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public virtual Resources Resources => Resources.Host;
		public virtual Context ApplicationContext => this;
		public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
		public Drawable GetDrawable(int id) => Resources.GetDrawable(id, null);
		public virtual Java.Lang.Object GetSystemService(string name) => name switch
		{
			LayoutInflaterService => Android.Views.LayoutInflater.From(this),
			InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
			_ => null
		};
		public virtual void StartActivity(Intent intent) => Android.App.Application.Host.StartActivity(intent);
	}

	public class ContextWrapper : Context
	{
		Context baseContext;
		public ContextWrapper(Context @base) { baseContext = @base; }
		protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		protected virtual void AttachBaseContext(Context @base) => baseContext = @base;
		public override Context ApplicationContext => baseContext?.ApplicationContext ?? this;
	}

	/// <summary>The device's content store; here only the secure settings, with an Android id made once per resolver.</summary>
	public class ContentResolver : Java.Lang.Object
	{
		internal readonly System.Collections.Generic.Dictionary<string, string> SecureSettings = new() { ["android_id"] = Guid.NewGuid().ToString("N").Substring(0, 16) };
	}
}

namespace Android.Provider
{
	public static class Settings
	{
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
