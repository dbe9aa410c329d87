/*
 * Provides a base for list item views that inflate a template through their own Android binding
 * context and listen to that view's attach and detach events. The data context reaches the binding
 * context only while the view is attached. On detach it is cached and the binding behavior is
 * dropped, and on the next attach it is restored and the behavior is rebuilt. The generic subclass
 * gets its behavior from the resolved IBindingBehaviorFactory, and its Initialize must be called
 * after construction to create the first behavior.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using System;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseListItemView : Java.Lang.Object, IMvxListItemView, IMvxBindingContextOwner, View.IOnAttachStateChangeListener
	{
		#region Fields

		private readonly IMvxAndroidBindingContext _bindingContext;
		private object _cachedDataContext;
		private View _content;

		/// <summary>
		/// Set at the start of attach and cleared at the end of detach; the DataContext setter
		/// checks it.
		/// </summary>
		private bool _isAttachedToWindow;

		#endregion

		#region Constructors and Destructors

		protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			// The initial data context goes straight into the binding context and skips the attach
			// check in DataContext. On the first attach _cachedDataContext is still null, so
			// nothing gets replaced.
			_bindingContext = new MvxAndroidBindingContext(layoutInflaterHolder, dataContext);
			TemplateId = templateId;
			_content = _bindingContext.BindingInflate(templateId, parent, false);

			_content.AddOnAttachStateChangeListener(this);
		}

		#endregion

		#region Public and internal methods

		public virtual void WillUseItemView(object dataContext)
		{

		}

		#endregion

		#region Implementation of IMvxBindingContextOwner

		public IMvxBindingContext BindingContext
		{
			get { return _bindingContext; }
		}

		public View Content
		{
			get { return _content; }
			set
			{
				_content = value;
				// Registers on the new view so that attach tracking follows the replacement.
				_content.AddOnAttachStateChangeListener(this);
			}
		}

		#endregion

		#region Implementation of IMvxDataConsumer

		public virtual object DataContext
		{
			get { return _bindingContext.DataContext; }

			set
			{
				// For example, a value A set while detached is cached and the binding context is
				// cleared. The next attach then finds A cached and DataContext null, and it
				// restores A.
				if (_isAttachedToWindow)
				{
					_bindingContext.DataContext = value;
				}
				else
				{
					_cachedDataContext = value;
					_bindingContext.DataContext = null;
				}
			}
		}

		#endregion

		#region Implementation of IMvxListItemView

		public int TemplateId { get; private set; }

		#endregion

		#region Implementation of IOnAttachStateChangeListener

		public void OnViewAttachedToWindow(View attachedView)
		{
			// This flag is set first so that the assignment below goes to the binding context
			// rather than back into the cache.
			_isAttachedToWindow = true;

			// Returns early when nothing was cached or a context is already bound, so a context
			// set while attached is never overwritten.
			if (_cachedDataContext == null || DataContext != null)
			{
				return;
			}

			DataContext = _cachedDataContext;
			RecreateBindingBehavior();
		}

		public void OnViewDetachedFromWindow(View detachedView)
		{
			_cachedDataContext = DataContext;

			// Drop and clear happen while the flag is still true, so the null goes to the binding
			// context and leaves the cached value in place.
			DropBindingBehavior();
			DataContext = null;

			_isAttachedToWindow = false;
		}

		#endregion

		#region Protected methods

		protected virtual void ApplyStyles()
		{

		}

		protected virtual void Localize()
		{
		}

		protected abstract void DropBindingBehavior();

		protected abstract void RecreateBindingBehavior();

		public virtual void Initialize()
		{
			ApplyStyles();
			Localize();
		}

		#endregion
	}

	public abstract class BaseListItemView<TView, TViewModel> : BaseListItemView, IBindable<TViewModel>
		where TView : BaseListItemView<TView,TViewModel>
	{
		#region Fields

		private IBindingBehavior _bindingBehavior;

		#endregion

		#region Constructors and Destructors

		protected BaseListItemView(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
			ViewGroup parent,
			int templateId
        ) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		#endregion

		#region Public and internal methods

		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
		{
			// The cast throws InvalidCastException for any IBindingSet that is not a
			// BindingSetWrapper of these same type arguments.
			CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
		}

		#endregion

		#region Public properties

		[SetToNullAfterBinding]
		public new TViewModel DataContext
		{
			// The getter casts the base object to TViewModel, and the setter goes through the base
			// attach-aware setter.
			get { return (TViewModel) base.DataContext; }

			set { base.DataContext = value; }
		}

		#endregion

		#region Protected methods

		protected virtual void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			// Passes the same set to the older overload, so a subclass can override either one. An
			// override of this overload that skips the base call means the older one never runs.
			CreateBindings((MvxFluentBindingDescriptionSet<TView, TViewModel>)bindingSet);
		}

		/// <summary>
		/// The older form of CreateBindings that some views still override; the one above calls it.
		/// </summary>
		protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
		{
		}

		/// <summary>
		/// Called after creation to create bindings
		/// </summary>
		public override void Initialize()
		{
			// The base runs ApplyStyles and then Localize before any binding behavior exists.
			base.Initialize();
			RecreateBindingBehavior();
		}

		protected override void DropBindingBehavior()
		{
			_bindingBehavior?.Dispose();
			// Clearing the field makes a second drop a no-op.
			_bindingBehavior = null;
		}

		/// <summary>
		/// Called after creation and in OnAttachedToWindow to create binding behavior
		/// </summary>
		protected override void RecreateBindingBehavior()
		{
			// The existing behavior is disposed first, so repeated attaches never leave two live
			// behaviors.
			_bindingBehavior?.Dispose();
			// The cast works only when the subclass names itself as TView; otherwise it throws
			// InvalidCastException.
			_bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView) this);
		}

		#endregion

		#region Public and internal methods

		public virtual BindMode Prebind(TViewModel viewModel)
		{
			return BindMode.None;
		}

		#endregion
	}
}
