/*
 * Base class for a view bound to a view model. It creates its binding context in the constructor
 * but builds bindings only while the view is attached to a window. Attaching creates a fresh
 * cancellation token and calls BindIfNeeded. Bind waits for the data context to finish
 * initializing, then asks the subclass's CreateBindings for its descriptions and applies them,
 * unless the view was detached in the meantime. Detaching clears all bindings, resets the bound
 * flag and cancels the token, so a later attach binds again. Instances are added to
 * MemoryMonitorService on construction and removed in the finalizer.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.Attributes;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Performance;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class BindableViewWithoutLayout<TView, TViewModel> : View, IBindable<TViewModel>, IMvxBindingContextOwner where TView : BindableViewWithoutLayout<TView, TViewModel>, IMvxBindingContextOwner where TViewModel : class
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BindableViewWithoutLayout");

		/// <summary>
		/// Replaced on every attach and canceled on detach; Bind checks it to drop work started for
		/// an earlier attachment.
		/// </summary>
		private PrivateCancellationToken _attachedStateCancellationToken;

		/// <summary>
		/// Prevents binding twice within one attachment; Unbind resets it.
		/// </summary>
		private bool _bound;

		private bool _isAttachedToWindow;

		public IMvxBindingContext BindingContext { get; }

		[SetToNullAfterBinding]
		public TViewModel DataContext
		{
			get
			{
				// The data context is stored in the binding context, not in this view; the cast
				// throws if a non-null value of another type is stored there.
				return (TViewModel)((IDataContextConsumer)BindingContext).DataContext;
			}
			set
			{
				((IDataContextConsumer)BindingContext).DataContext = value;
			}
		}

		protected BindableViewWithoutLayout(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			using (SystemTrace.Measure(() => GetType().Name + " ctor"))
			{
				MemoryMonitorService.Add(this);
				using (TimeLog.Start(this, "BindableViewWithoutLayout"))
				{
					using (SystemTrace.Measure(() => GetType().Name + " BindableViewWithoutLayout"))
					{
						base.SaveEnabled = true;
						BindingContext = new MvxBindingContext();
						// The view is not attached yet at this point, so BindIfNeeded does not
						// bind here; binding waits for OnAttachedToWindow.
						OnInitialized();
					}
				}
			}
		}

		public virtual BindMode Prebind(TViewModel viewModel)
		{
			return BindMode.Standard;
		}

		public void CreateBindings(IBindingSet bindingSet)
		{
			// The cast throws InvalidCastException for any IBindingSet that is not a
			// BindingSetWrapper of these type arguments.
			CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
		}

		protected void OnInitialized()
		{
			using (TimeLog.Start(this, "OnInitialized"))
			{
				using (SystemTrace.Measure(() => GetType().Name + " OnInitialized"))
				{
					BindIfNeeded();
				}
			}
		}

		protected virtual void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
		{
		}

		~BindableViewWithoutLayout()
		{
			MemoryMonitorService.Remove();
		}

		private void BindIfNeeded()
		{
			if (!_bound && _isAttachedToWindow)
			{
				_bound = true;
				Bind();
			}
		}

		private async void Bind()
		{
			// The token is checked here, again inside the trace scope and once more after the
			// await, because a detach can cancel it at any of these points.
			PrivateCancellationToken attachedStateCancellationToken = _attachedStateCancellationToken;
			if (attachedStateCancellationToken == null || !attachedStateCancellationToken.IsCanceled)
			{
				using (SystemTrace.Measure(() => "Bind " + GetType().Name))
				{
					attachedStateCancellationToken = _attachedStateCancellationToken;
					if (attachedStateCancellationToken != null && attachedStateCancellationToken.IsCanceled)
					{
						return;
					}
					BindingDescriptionSet<TView, TViewModel> bindingSet = new BindingDescriptionSet<TView, TViewModel>((TView)(object)this);
					// Without a token, that is before the first attach, no bindings are built.
					if (_attachedStateCancellationToken != null)
					{
						attachedStateCancellationToken = _attachedStateCancellationToken;
						// The local keeps this attachment's token. If the view is detached and
						// reattached during the await, the old token reads canceled and this run
						// is dropped, while the new attach binds on its own.
						await DataContext.AwaitInitializationIfNeededAsync(attachedStateCancellationToken.PublicToken);
						if (attachedStateCancellationToken == null || !attachedStateCancellationToken.IsCanceled)
						{
							CreateBindings(bindingSet);
							bindingSet.Apply();
						}
					}
				}
			}
		}

		/// <summary>
		/// Sealed, so subclasses cannot replace this attach sequence, nor the detach sequence
		/// below.
		/// </summary>
		protected sealed override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// A new token per attach keeps the token canceled by the previous detach from blocking
			// this binding.
			_attachedStateCancellationToken = new PrivateCancellationToken();
			_isAttachedToWindow = true;
			BindIfNeeded();
			if (((IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools)
			{
				_logger.Info(PerformanceLogMark.CustomViewLoaded);
			}
		}

		protected sealed override void OnDetachedFromWindow()
		{
			base.OnDetachedFromWindow();
			// Detaching drops the click listener, clears the bindings, then cancels the token so
			// that a Bind still awaiting initialization stops.
			SetOnClickListener(null);
			Unbind();
			_isAttachedToWindow = false;
			_attachedStateCancellationToken?.Cancel();
		}

		private void Unbind()
		{
			_bound = false;
			BindingContext.ClearAllBindings();
		}
	}
}
