// Stand-in for Mono.Android's Android.Views.ActionMode (the contextual action bar; this host shows none).
namespace Android.Views
{
	public abstract class ActionMode : Java.Lang.Object
	{
		public interface ICallback : Android.Runtime.IJavaObject
		{
			bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			bool OnCreateActionMode(ActionMode mode, IMenu menu);
			void OnDestroyActionMode(ActionMode mode);
			bool OnPrepareActionMode(ActionMode mode, IMenu menu);
		}
		/// <summary>
		/// Android's Callback2 also has an overridable OnGetContentRect, which this stub lacks.
		/// </summary>
		public abstract class Callback2 : Java.Lang.Object, ICallback
		{
			public abstract bool OnActionItemClicked(ActionMode mode, IMenuItem item);
			public abstract bool OnCreateActionMode(ActionMode mode, IMenu menu);
			public abstract void OnDestroyActionMode(ActionMode mode);
			public abstract bool OnPrepareActionMode(ActionMode mode, IMenu menu);
		}
	}
}
