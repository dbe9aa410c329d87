/*
 * Provides base recycler view holders that localize their item view when built and again on each
 * culture change. They subscribe to the culture notification service on attach and unsubscribe on
 * detach, so only attached holders get the event. The generic holder applies its bindings in its
 * constructor and records whether they are applied, so that ClearBindings and RestoreBindings can
 * drop and rebuild them.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Localization;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseRecyclerViewHolder : MvxRecyclerViewHolder, ICurrentCultureChangedUIThreadListener
	{
		private readonly View _itemView;

		protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			_itemView = itemView.NotNull();
			// Localize is virtual and called from the constructor, so an override runs before the
			// derived constructor body and cannot rely on fields that body sets.
			Localize(itemView);
		}

		protected virtual void Localize(View view)
		{

		}

		#region Implementation of ICurrentCultureChangedUIThreadListener

		public void OnCurrentCultureChangedInUIThread()
		{
			Localize(_itemView);
		}

		#endregion

		#region Overrides of MvxRecyclerViewHolder

		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			var service = RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>();
			service.CurrentCultureChangedEvent.AddListener(this, true);
		}

		public override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			var service = RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>();
			// Removing the listener on detach matches the add on attach, so detached holders are
			// not relocalized.
			service.CurrentCultureChangedEvent.RemoveListener(this);
		}

		#endregion

		public void ClearAnimation()
		{
			_itemView.ClearAnimation();
		}

		protected T FindViewById<T>(int id) where T : View
		{
			return ItemView.FindViewById<T>(id);
		}
	}
	public abstract class BaseRecyclerViewHolder<T> : BaseRecyclerViewHolder, IBindableViewHolder
	{
		#region Fields

		private bool _bindingsApplied;

		#endregion

		#region Constructors and Destructors

		protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
			// CreateBindings is likewise a virtual call made during construction.
			Bind(itemView);
		}

		#endregion

		#region Public and internal methods
		public void ClearBindings()
		{
			// Clearing the flag lets the next RestoreBindings rebuild the bindings.
			_bindingsApplied = false;
            BindingContext?.ClearAllBindings();
		}

		public void RestoreBindings()
		{
			// The guard stops a second set of bindings being layered on existing ones when
			// RestoreBindings is called without a prior ClearBindings.
			if (!_bindingsApplied)
			{
				Bind(ItemView);
			}
		}

		#endregion

		#region Non-public methods

		
		private void Bind(View itemView)
		{
			// The flag is set before the bindings are built.
			_bindingsApplied = true;
			var bindingSet = new BindingDescriptionSet<BaseRecyclerViewHolder<T>, T>(this);
			CreateBindings(itemView, bindingSet);
			bindingSet.Apply();
		}

		protected virtual void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
		{
			CreateBindings(view, (MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T>)bindingSet);
		}

		/// <summary>
		/// The older form of CreateBindings that some views still override; the one above calls it.
		/// </summary>
		protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
		{
		}

		#endregion
	}
}
