// Stand-in for AndroidX ViewPager2's FragmentStateAdapter and AndroidX Lifecycle's LifecycleRegistry: each page is a
// fragment made by CreateFragment, kept per item id, added to the fragment manager and shown in its page's container.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;

namespace AndroidX.ViewPager2.Adapter
{
	/// <summary>
	/// Container ids count up from a fixed start in this stub, whereas AndroidX's
	/// FragmentViewHolder takes each one from ViewCompat.GenerateViewId.
	/// </summary>
	public sealed class FragmentViewHolder : RecyclerView.Widget.RecyclerView.ViewHolder
	{
		internal FragmentViewHolder(FrameLayout container) : base(container) { }
		public FrameLayout Container => (FrameLayout)ItemView;
	}

	public abstract class FragmentStateAdapter : RecyclerView.Widget.RecyclerView.Adapter
	{
		static int nextContainerId = 0x7f7f0000;
		readonly FragmentManager fragmentManager;
		readonly Dictionary<long, global::AndroidX.Fragment.App.Fragment> fragments = new();

		protected FragmentStateAdapter(FragmentActivity fragmentActivity) : this(fragmentActivity.SupportFragmentManager, null) { }
		protected FragmentStateAdapter(global::AndroidX.Fragment.App.Fragment fragment) : this(fragment.ChildFragmentManager, null) { }
		/// <summary>
		/// The lifecycle argument is dropped in this stub; AndroidX's FragmentStateAdapter observes
		/// it.
		/// </summary>
		protected FragmentStateAdapter(FragmentManager fragmentManager, global::AndroidX.Lifecycle.Lifecycle lifecycle) { this.fragmentManager = fragmentManager; HasStableIds = true; }

		public abstract global::AndroidX.Fragment.App.Fragment CreateFragment(int position);
		public override long GetItemId(int position) => position;
		public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

		public override RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
			new FragmentViewHolder(new FrameLayout(parent.Context) { Id = nextContainerId++ });

		public override void OnBindViewHolder(RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			// Pages whose items are gone lose their fragments.
			foreach (var gone in fragments.Keys.Where(id => !ContainsItem(id)).ToList())
			{
				var old = fragments[gone]; fragments.Remove(gone);
				if (fragmentManager.Fragments.Contains(old)) fragmentManager.BeginTransaction().Remove(old).CommitNowAllowingStateLoss();
			}
			var itemId = GetItemId(position);
			if (!fragments.TryGetValue(itemId, out var fragment)) fragments[itemId] = fragment = CreateFragment(position);
			if (!fragmentManager.Fragments.Contains(fragment)) fragmentManager.BeginTransaction().Add(fragment, "f" + itemId).CommitNowAllowingStateLoss();
			Place(fragment, ((FragmentViewHolder)holder).Container);
		}

		public override void OnViewAttachedToWindow(Java.Lang.Object holder)
		{
			var h = (FragmentViewHolder)holder;
			if (h.AdapterPosition >= 0 && fragments.TryGetValue(GetItemId(h.AdapterPosition), out var fragment)) Place(fragment, h.Container);
		}

		/// <summary>The fragment's view goes into the page's container.</summary>
		static void Place(global::AndroidX.Fragment.App.Fragment fragment, FrameLayout container)
		{
			var view = fragment.View;
			if (view == null || view.Parent == container) return;
			(view.Parent as ViewGroup)?.RemoveView(view);
			container.RemoveAllViews();
			container.AddView(view);
		}
	}
}

namespace AndroidX.Lifecycle
{
	/// <summary>A lifecycle that its owner moves by hand.</summary>
	public class LifecycleRegistry : Lifecycle
	{
		/// <summary>
		/// This stub keeps only the owner: it has no current state to set and tells no observers,
		/// unlike AndroidX's LifecycleRegistry.
		/// </summary>
		public LifecycleRegistry(ILifecycleOwner provider) { Owner = provider; }
		public ILifecycleOwner Owner { get; }
	}
}
