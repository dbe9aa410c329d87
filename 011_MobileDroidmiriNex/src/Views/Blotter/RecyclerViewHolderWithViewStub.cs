/*
 * Shows a list item whose layout sits in a view stub, and puts off inflating, localizing and
 * binding it until the holder is first attached to a window. On attach, each step goes to a
 * per-holder one-time scheduler under a string key, together with a token that detach cancels. The
 * first Bind sets _readyToBind. After that, every later attach and every culture change while
 * attached localizes the views and rebuilds the bindings directly. The holder listens for culture
 * changes only while attached.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Localization;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Blotter
{	
	/// <summary>
	/// Subclasses supply the stub id, CreateBindings and Localize. ViewModel is the DataContext
	/// cast to TViewModel.
	/// </summary>
	public abstract class RecyclerViewHolderWithViewStub<TViewModel> : MvxRecyclerViewHolder, IBindableViewHolder, IViewHolderWithPreview, ICurrentCultureChangedUIThreadListener
		where TViewModel : class
	{	
		private readonly IOneTimeOperationScheduler _scheduler;
		/// <summary>
		/// True while bindings made by Bind are in place. ClearBindings resets it so
		/// RestoreBindings can bind again.
		/// </summary>
		private bool _bindingsApplied;
		private bool _isAttachedToWindow;
		/// <summary>
		/// Set by the first Bind and never reset. It separates a first attach, which is left to the
		/// scheduler, from later attaches, which rebind at once.
		/// </summary>
		private bool _readyToBind;
		/// <summary>
		/// Stops AddListener being called twice. Detach sets it back to false.
		/// </summary>
		private bool _subscribedToCulture;
		
		private IPrivateCancellationToken _attachedToken = new PrivateCancellationToken();
		
		protected abstract int ViewStubResourceId { get; }
		
		protected RecyclerViewHolderWithViewStub(View itemView, IMvxAndroidBindingContext context) 
			: base(itemView.NotNull(), context)
		{
			// Cancels the initial token, so before any attach the holder holds an
			// already-cancelled token. Each attach replaces it.
			_attachedToken.Cancel();

			// The type name plus a runtime id gives each holder's scheduler its own key, for
			// example "TargetItemViewHolder 42".
			var schedulerId = string.Format("{0} {1}", GetType().Name, RuntimeIdProvider.GenerateId());
			_scheduler = RootResolver.Instance.Resolve<IOneTimeOperationSchedulerFactory>().Create(schedulerId);
		}

		protected TViewModel ViewModel
		{
			get { return (TViewModel) DataContext; }
		}
		
		protected bool IsAttachedToWindow { 
			get { return _isAttachedToWindow; }
			set
			{
				// Setting the same value again raises no event.
				if (_isAttachedToWindow == value)
				{
					return;
				}
		
				_isAttachedToWindow = value;
		
				IsAttachedToWindowChanged.Raise(this);
			}
		} 
		
		public void ClearBindings()
		{
			_bindingsApplied = false;
			BindingContext.ClearAllBindings();
		}
		
		public void RestoreBindings()
		{
			// Does nothing before the first Bind, or while bindings are already applied, so it
			// never stacks a second set of bindings.
			if (_readyToBind && !_bindingsApplied)
			{
				Bind();
			}
		}
		
		void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
		{
			// Detached holders are skipped; they localize and bind again on their next attach.
			if (!IsAttachedToWindow)
			{
				return;
			}
			
			Localize();
			ClearBindings();
			RestoreBindings();
		}
		
		public void UpdatePreview(object viewModel)
		{
			OnUpdatePreview((TViewModel)viewModel);
		}
		
		protected abstract void OnUpdatePreview(TViewModel viewModel);
		
		[UsedImplicitly]
		public event EventHandler IsAttachedToWindowChanged;
		
		/// <summary>
		/// Queues inflate, post-inflate hook, localize, bind and subscribe under fixed keys, in
		/// that order, each with the new attach token.
		/// </summary>
		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow ();

			_attachedToken = new PrivateCancellationToken();
			
			EnqueueIfNotDone(Inflate, "Inflate");
			EnqueueIfNotDone(OnViewStubInflated, "OnViewStubInflated");
			
			EnqueueIfNotDone(Localize, "Localize");
			EnqueueIfNotDone(Bind, "Bind");
			
			EnqueueIfNotDone(SubscribeToLocalizationChange, "SubscribeToLocalizationChange");
			
			// True only once Bind has run, meaning this is a re-attach.
			if (_readyToBind)
			{
				// Re-attached after a first bind: listen again and refresh texts that may have
				// missed a culture change while detached.
				SubscribeToLocalizationChange();
				Localize();
				ClearBindings();
				RestoreBindings();
			}
			
			IsAttachedToWindow = true;
		}
		
		private void SubscribeToLocalizationChange()
		{
			if (_subscribedToCulture)
			{
				return;
			}
			_subscribedToCulture = true;
			RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.AddListener(this, true);
		}

		protected virtual void OnViewStubInflated()
		{
		}
		
		private void EnqueueIfNotDone(Action operation, string operationKey)
		{
			_scheduler.EnqueueIfNotDone(operation, operationKey, _attachedToken.PublicToken);
		}
		
		private void Inflate()
		{
			// NotNull fails if the layout has no view with the stub id. The inflated root then
			// gets a fixed id of its own.
			var rootView = ItemView.FindViewById<ViewStub>(ViewStubResourceId).NotNull().Inflate();
			if (rootView != null)
			{
				rootView.Id = 2131231135;
			}
		}
		
		public override void OnDetachedFromWindow()
		{
			// Marked detached before the token is cancelled. A culture change arriving after this
			// is ignored.
			IsAttachedToWindow = false;
			
			_attachedToken.Cancel();
			
			// Drops the listener and clears the flag, so the next attach subscribes again.
			RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this); 
			_subscribedToCulture = false;
			
			base.OnDetachedFromWindow ();
		}
		
		protected virtual void Localize()
		{
		}
		
		
		private void Bind()
		{
			// Flags are set before the bindings are created, so a failure in CreateBindings still
			// leaves the holder marked as bound.
			_readyToBind = true;
			_bindingsApplied = true;
			
			var bindingSet = new BindingDescriptionSet<RecyclerViewHolderWithViewStub<TViewModel>, TViewModel>(this);
			CreateBindings(bindingSet);
			bindingSet.Apply();
		}
				
		protected virtual void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<TViewModel>,TViewModel> bindingSet)
		{
		}

		/// <summary>
		/// Each call searches the item view again; nothing is cached.
		/// </summary>
		protected T FindViewById<T>(int id) where T : View
		{
			return ItemView.FindViewById<T>(id);
		}
	}
}
