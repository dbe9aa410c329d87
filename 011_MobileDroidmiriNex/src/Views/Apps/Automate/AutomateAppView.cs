/*
 * A full-screen fragment that hosts a WebView and keeps its URL in step with the view model.
 * CurrentUrl receives the view model's URL one way and loads it unless the web view already shows
 * that page. Page changes that CommonWebViewClient reports are stored in CurrentWebViewUrl and
 * pushed back to the view model's CurrentUrl. Back presses from the web view container step back
 * through the web view's history. Each URL change and back press records in a resolved service
 * whether going back is possible. Subscriptions are added in OnLayoutCreated and removed in
 * OnLayoutDestroy, so these calls must stay paired.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services.Navigation;
using System;
using Resolver = Core.Framework.Extension.Application.Resolver;

namespace Mobile.Droid.miriNex.Views.Apps.Automate
{
	public class AutomateAppView : BaseFullScreenFragment<IAutomateAppViewModel>
	{
		#region Fields

		/// <summary>
		/// A single static logger is shared by every instance.
		/// </summary>
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutomateAppView));
		private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
		private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
		private CommonWebViewClient _commonWebViewClient;
		/// <summary>
		/// This is the last URL requested by the view model.
		/// </summary>
		private string _currentUrl;
		/// <summary>
		/// This is the last URL the web view reported through OnPageChanged.
		/// </summary>
		private string _currentWebViewUrl;

		#endregion

		#region Constructors

		public AutomateAppView()
		{
			// Both services are resolved once per fragment instance, when it is constructed.
			_webViewContainerBackPressedEventSource = Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
			_canGoBackOnWebViewService = Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
		}

		#endregion

		#region Properties

		protected override int LayoutId => Resource.Layout.automate_app_view;

		public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.UserInteraction;
		
		private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.miriNexWebView);

		[UsedImplicitly]
		public string CurrentUrl
		{
			get => _currentUrl;
			set
			{
				_currentUrl = value;
				// This check keeps a URL that came from the web view, and then went back out
				// through the view model, from loading a second time.
				if (_currentUrl == _currentWebViewUrl)
				{
					return;
				}

				// A null or empty URL is stored but nothing is loaded.
				if (string.IsNullOrEmpty(_currentUrl))
				{
					return;
				}
				_logger.Info($"Navigating to {_currentUrl}");
				// If the layout is not inflated yet, WebView is null and the load is skipped
				// without a retry.
				WebView?.LoadUrl(_currentUrl);
			}
		}

		[UsedImplicitly]
		public string CurrentWebViewUrl
		{
			get => _currentWebViewUrl;
			set
			{
				_currentWebViewUrl = value;
				// The event is raised after every assignment, even when the value is unchanged.
				CurrentWebViewUrlChanged.Raise();
			}
		}

		public int DoNotMoveRegionPlease => 0;

		#endregion

		#region Methods

		[UsedImplicitly]
		public event EventHandler CurrentWebViewUrlChanged;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// The client is created only once and then reused whenever the layout is created
			// again.
			_commonWebViewClient ??= new CommonWebViewClient();

			WebView.SetWebViewClient(_commonWebViewClient);
			WebView.Settings.JavaScriptEnabled = true;
			WebView.Settings.DomStorageEnabled = true;
			// JavaScript and DOM storage are on, and the app cache is off.
			WebView.Settings.SetAppCacheEnabled(false);
		
			_commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;

			// This handler must be removed in OnLayoutDestroy, because the event source is a
			// resolved service and not part of the layout.
			_webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;
		}

		protected override void OnLayoutResume()
		{
			base.OnLayoutResume();

			// While resumed, the window resizes for the soft keyboard, and OnPause restores pan
			// mode before the base pause runs.
			Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
		}

		public override void OnPause()
		{
			Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);

			base.OnPause();
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAutomateAppViewModel>, IAutomateAppViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			// Both properties bind to the view model's CurrentUrl in opposite directions: model to
			// view for loading, and view to model for reported navigation.
			bindingSet.BindProperty<BaseFragment<IAutomateAppViewModel>, IAutomateAppViewModel, AutomateAppView, string>(this, v => v.CurrentUrl, vm => vm.CurrentUrl, BindingMode.OneWay)
				.BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWayToSource);
		}

		protected override void OnLayoutDestroy()
		{
			// The client is non-null exactly when OnLayoutCreated has run, and that is when both
			// handlers were attached.
			if (_commonWebViewClient != null)
			{
				_commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;

				_webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;
			}

			base.OnLayoutDestroy();
		}

		private void OnPageChanged(string url)
		{
			_logger.Info($"URL changed to {url}");
			// The property is assigned only when the URL differs, so its change event is not
			// raised for repeated reports of the same page.
			if (CurrentWebViewUrl != url)
			{
				CurrentWebViewUrl = url;
			}

			UpdateCanGoBack();
		}

		private void OnBackPressed()
		{
			// Back presses can arrive while no layout exists, and then WebView would be null.
			if (!IsLayoutInflated)
			{
				return;
			}

			// The flag is refreshed before acting, so the service reflects the current history
			// even when nothing happens.
			var canGoBack = UpdateCanGoBack();

			if (!canGoBack)
			{
				return;
			}

			WebView.GoBack();
			// After stepping back, the service is updated for the new position in the history.
			UpdateCanGoBack();
		}

		private bool UpdateCanGoBack()
		{
			// Without a web view or client, going back is reported as false.
			if (WebView == null || _commonWebViewClient == null)
			{
				return false;
			}
			// For example, when the history has earlier pages but the client reports IsOnRootPage,
			// the result is false, so the back press is left to the container.
			var canGoBack = WebView.CanGoBack() && !_commonWebViewClient.IsOnRootPage;
			_canGoBackOnWebViewService.CanGoBack = canGoBack;
			return canGoBack;
		}

		#endregion
	}
}
