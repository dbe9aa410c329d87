/*
 * Hosts the OAuth sign-in page in a WebView. The view model's CurrentUrl is loaded into the
 * WebView, and every URL the client reports as visited is written back to that same property
 * through CurrentWebViewUrl. An HTTP error on the current page shows a dialog on the main thread:
 * a true answer reloads the page and a false one kills the application. One cancellation token,
 * created in the constructor, is passed to the dialog and to both dispatches. The soft input mode
 * is set to resize while the screen is resumed and to nothing on pause.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services.Dialogs;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.CId.WebViewLogin
{
	public class OAuthWebViewSignInView : BaseFullScreenFragment<OAuthWebViewSignInViewModel>
	{
		/// <summary>
		/// Its PublicToken is handed to every dialog and dispatch call, and IsCanceled is checked
		/// after the dialog returns.
		/// </summary>
		private readonly PrivateCancellationToken _cancellationToken;
		private readonly IDialogService _dialogService;
		private readonly IKillApplicationService _killApplicationService;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		/// <summary>
		/// Created on the first OnLayoutCreated and reused if the layout is created again.
		/// </summary>
		private CommonWebViewClient _commonWebViewClient;

		private string _currentWebViewUrl;

		public OAuthWebViewSignInView()
		{
			_dialogService = Resolver.Instance.Resolve<IDialogService>();
			_killApplicationService = Resolver.Instance.Resolve<IKillApplicationService>();
			_mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();
			_uiThreadDispatcher = Resolver.Instance.Resolve<IUIThreadDispatcher>();
			_cancellationToken = new PrivateCancellationToken();
		}

		protected override int LayoutId => Resource.Layout.Hub_CId_WebView_OAuthWebViewSignInView;

		public override InflatePriority InflatePriority => InflatePriority.Slow;

		private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.WebView);

		[UsedImplicitly]
		public string CurrentWebViewUrl
		{
			get => _currentWebViewUrl;
			// Raises CurrentWebViewUrlChanged on every set, with no equality check, which lets the
			// OneWayToSource binding push each visited URL to the view model.
			set
			{
				_currentWebViewUrl = value;
				CurrentWebViewUrlChanged.Raise(null);
			}
		}

		[UsedImplicitly]
		public event EventHandler CurrentWebViewUrlChanged;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			if (_commonWebViewClient == null)
			{
				_commonWebViewClient = new CommonWebViewClient();
			}

			WebView.SetWebViewClient(_commonWebViewClient);
			// JavaScript and DOM storage are enabled for the sign-in pages, and the application
			// cache is turned off.
			WebView.Settings.JavaScriptEnabled = true;
			WebView.Settings.DomStorageEnabled = true;
			WebView.Settings.SetAppCacheEnabled(false);
			// Handlers are added on each layout creation and removed in OnLayoutDestroy, so the
			// subscriptions stay paired as the layout is recreated.
			_commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
			_commonWebViewClient.ReceivedHttpError += OnReceivedHttpError;
		}

		protected override void OnLayoutResume()
		{
			base.OnLayoutResume();
			Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
		}

		public override void OnPause()
		{
			Activity?.Window?.SetSoftInputMode(SoftInput.AdjustNothing);
			base.OnPause();
		}

		private void OnPageChanged(string url)
		{
			CurrentWebViewUrl = url;
		}

		private void OnReceivedHttpError(string url, int statusCode)
		{
			// Because && binds before ||, the error is ignored when the status is 200, or when a
			// current URL is known and the error came from another URL. For example, with current
			// URL A, a 404 from B is ignored, while a 500 from A, or any non-200 before a URL is
			// known, shows the dialog.
			if (CurrentWebViewUrl != null
				&& url != CurrentWebViewUrl
				|| statusCode == 200)
			{
				return;
			}

			_mainThreadDispatcher.ExecuteAsync(async () =>
			{
				var result = await _dialogService.ShowConfirmationAsync(string.Empty,
						LocalizedStrings.MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker, 
						LocalizedStrings.MobileStrings.Retry,
						LocalizedStrings.MobileStrings.Close,
					_cancellationToken.PublicToken)
					.HandleCancellation();
				// Stops when the token has been cancelled or when HandleCancellation gave no
				// result.
				if (_cancellationToken.IsCanceled || result == null)
				{
					return;
				}

				if (result.IsSuccess)
				{
					// The reload or the kill runs through the UI thread dispatcher, since Android
					// requires the WebView to be used on that thread.
					await _uiThreadDispatcher.ExecuteAsync(() =>
					{
						if (result.Value)
						{
							WebView?.Reload();
						}
						else
						{
							_killApplicationService.KillApplication();
						}
					}, privateCancellationToken: _cancellationToken.PublicToken);
				}
			}, privateCancellationToken: _cancellationToken.PublicToken);
		}

		protected override void OnLayoutDestroy()
		{
			// The client is null when the layout was never created, and then there is nothing to
			// unsubscribe.
			if (_commonWebViewClient != null)
			{
				_commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
				_commonWebViewClient.ReceivedHttpError -= OnReceivedHttpError;
			}

			base.OnLayoutDestroy();
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<OAuthWebViewSignInViewModel>, OAuthWebViewSignInViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// Both bindings share CurrentUrl: BindUrl drives the WebView from it, and the
			// OneWayToSource binding writes the visited pages back into it.
			bindingSet.BindUrl(WebView, vm => vm.CurrentUrl).BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWayToSource);
		}
	}
}
