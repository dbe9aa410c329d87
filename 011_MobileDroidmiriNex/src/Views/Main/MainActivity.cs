/*
 * Hosts the app's single main screen: it inflates the shell layout (toolbar, drawer, bottom menu,
 * floating button, tutorial overlay) and binds each part to the main page view model. On a fresh
 * launch, drawing and orientation changes are held back until the startup services report the
 * first frame may be drawn, and the launch link is sent to the startup handler. Services come from
 * the resolver and are used only after its initialization task completes, so several setup methods
 * are async and finish after OnCreate returns. Lifecycle callbacks toggle fragment-transaction
 * availability and add and remove event handlers in matching pairs.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Transitions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Core.Content;
using Android.Gms.Common;
using Android.Gms.Extensions;
using Android.Runtime;
using Firebase.DynamicLinks;
using Google.Android.Material.AppBar;
using Java.Interop;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.Analytic.BranchIO;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Views.Main.BottomMenu;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.CoreExtensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.ActionBar;
using Mobile.Droid.miriNex.Views.Notifications;
using Mobile.Droid.miriNex.Views.Tutorial;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Droid.miriNex.Converters;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Tutorial;
using Mobile.ViewModels;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.Views;
using System.Linq;
using Android.Util;
using JetBrains.Annotations;

using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;

using Google.Android.Material.FloatingActionButton;

using Xamarin.Essentials;



namespace Mobile.Droid.miriNex.Views.Main
{

	/// <summary>
	/// Fixes the Java class name the activity is registered under, so the manifest and intents keep
	/// finding it whatever the C# namespace is.
	/// </summary>
	[Activity (Name = "mobile.droid.ctrader.views.main.MainActivity")]
	public class MainActivity : 
	BindableActivity
	<
		Droid.ViewModels.Main.IDroidMainPageViewModel
	>,
	IMainActivity,
	ViewTreeObserver.IOnPreDrawListener
	{

		#region Constants

		/// <summary>
		/// App bar offsets are zero when fully expanded and turn negative as it collapses; once the
		/// offset drops below this value the floating button shrinks.
		/// </summary>
		private const int FloatingActionButtonShrinkOffset = -10;

		/// <summary>
		/// Request code passed with the notification permission request; the result comes back
		/// through OnRequestPermissionsResult.
		/// </summary>
		private const int REQUEST_NOTIFICATION_PERMISSIONS = 0;

		#endregion
		
		#region Fields

		/// <summary>
		/// Shared with the back stack synchronization service as its gate for fragment
		/// transactions: enabled in OnResumeFragments, disabled in OnSaveInstanceState and OnStop,
		/// because Android rejects fragment commits after state has been saved.
		/// </summary>
		private readonly IFragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService = new FragmentTransactionAvailabilityService();

		/// <summary>
		/// Resolved on first use; OnStart and OnResume register this activity with it, and
		/// OnDestroy unregisters it.
		/// </summary>
		private readonly Lazy<IUIThreadMainActivityProvider> MainActivityUIThreadService =
			new Lazy<IUIThreadMainActivityProvider> (() => RootResolver.Instance.Resolve<IUIThreadMainActivityProvider> ());

		/// <summary>
		/// Holds the IsDrawEnabled flag that OnPreDraw reads to decide whether the first frames may
		/// be drawn.
		/// </summary>
		private readonly Lazy
		<
			Infrastructure.App.Startup.Main.IMainActivityDrawingStateService
		>
			DrawingStateService =
				new Lazy<Infrastructure.App.Startup.Main.IMainActivityDrawingStateService> (() =>
					RootResolver.Instance.Resolve <Infrastructure.App.Startup.Main.IMainActivityDrawingStateService> ());

		private AndroidX.AppCompat.App.ActionBarDrawerToggle _actionBarDrawerToggle;

		/// <summary>
		/// Backing value for ShowTutorial; it feeds into the drawer lock mode.
		/// </summary>
		private bool _showTutorial;

		private bool _actionBarIsScrollable;

		private bool _actionBarIsVisible;

		private AppBarLayout _appBar;

		private IBackStackSynchronizationService _backStackSynchronizationService;

		private BalanceLine.BalanceLineView _balanceLineView;

		private DrawerLayout _drawerLayout;

		/// <summary>
		/// True when the view model asks for the main menu button; it decides whether the Home
		/// button opens the drawer or goes back, and whether the drawer can be swiped open.
		/// </summary>
		private bool _hasDrawer;

		/// <summary>
		/// Read by DispatchTouchEvent to swallow move gestures while the lock is on.
		/// </summary>
		private bool _isScrollLocked;

		private ILogger _logger;

		private MenuNavigationView _navigationView;

		private Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation _orientation;

		private IDisposable _performanceMeasureTimeSpentBetweenOnCreateAndOnStart;

		private IDisposable _performanceMeasureTimeSpentBetweenOnStartAndOnResume;

		private AndroidX.AppCompat.Widget.Toolbar _toolbar;

		private bool _showMainMenuButton;

		/// <summary>
		/// Set to false on a first launch until OnPreDraw allows drawing; while false, requested
		/// orientations are only recorded, not applied.
		/// </summary>
		private bool _isOrientationCanBeChanged = true;

		private ProgressCircle _progressCircle;

		private View _rootContentView;

		/// <summary>
		/// Created anew in each OnCreate and cancelled and dropped in OnDestroy.
		/// </summary>
		private IPrivateCancellationToken _startupCancellationTokenSource;

		/// <summary>
		/// Stays null unless the build shows tutorials and the resolver has initialized; while
		/// null, the tutorial is treated as unavailable for orientation purposes.
		/// </summary>
		private IUIThreadTutorialAvailabilityValueSource _tutorialAvailabilityUIThreadValueSource;

		/// <summary>
		/// Last orientation asked for by the view model, kept so it can be applied later once
		/// orientation changes are allowed or a tutorial ends.
		/// </summary>
		private ScreenOrientation _lastRequestedScreenOrientation;

		#endregion

		public MainActivity ()
		{
			Logger.Info ($"ctor {nameof (MainActivity)}()");
		}

		protected MainActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			Logger.Info ($"ctor {nameof (MainActivity)}(IntPtr javaReference, JniHandleOwnership transfer");
		}

		#region Properties

		/// <summary>
		/// Created lazily with the instance hash code in its name, so log lines from different
		/// activity instances can be told apart.
		/// </summary>
		private ILogger Logger => _logger ??
			(_logger = LoggerFactory.GetClassLogger ($"{nameof (MainActivity)}#{GetHashCode ()}"));

		[UsedImplicitly]
		public bool ShowTutorial
		{
			// Set through binding; changing it re-evaluates the drawer lock so the drawer cannot
			// be swiped open while a tutorial shows.
			get => _showTutorial;
			set
			{
				// Skips the lock update when the value has not changed.
				if (_showTutorial == value)
					return;
				_showTutorial = value;
				UpdateDrawerLockMode ();
			}
		}

		[UsedImplicitly]
		public bool IsScrollLocked
		{
			get => _isScrollLocked;
			[UsedImplicitly] set => _isScrollLocked = value;
		}

		[UsedImplicitly]
		public bool ShowMainMenuButton
		{
			get => _showMainMenuButton;
			set
			{
				// Set from the DrawerViewModel.ShowMainMenu binding; SetupDrawer updates the
				// toggle indicator and the drawer lock mode to match.
				_showMainMenuButton = value;
				SetupDrawer (value);
			}
		}

		[UsedImplicitly]
		public Droid.ViewModels.Main.ScreenOrientation.ScreenOrientation Orientation
		{
			get => _orientation;
			set
			{
				// The value is mapped to an Android orientation and goes through the gate, so
				// before the first allowed draw it is only remembered.
				_orientation = value;
				TryToSetAllowedRequestedOrientation (value.ToAndroidOrientation ());
			}
		}

		[UsedImplicitly]
		public bool ActionBarIsVisible
		{
			get => _actionBarIsVisible;
			set
			{
				_actionBarIsVisible = value;
				// Expands or collapses the app bar without animation and then shows or hides the
				// toolbar itself.
				_appBar?.SetExpanded (value, false);
				if (_toolbar != null)
					_toolbar.Visibility = value.ToViewState ();
			}
		}

		[UsedImplicitly]
		public bool ActionBarIsScrollable
		{
			get => _actionBarIsScrollable;
			set
			{
				_actionBarIsScrollable = value;
				// Without toolbar layout parameters there are no scroll flags to set, so only the
				// field is updated.
				if (_toolbar?.LayoutParameters == null)
					return;
				((AppBarLayout.LayoutParams) _toolbar.LayoutParameters).ScrollFlags =
				value ?
					AppBarLayout.LayoutParams.ScrollFlagScroll | AppBarLayout.LayoutParams.ScrollFlagEnterAlways :
					AppBarLayout.LayoutParams.ScrollFlagNoScroll;
			}
		}

		/// <summary>
		/// Assigned once the back stack service is created after resolver initialization; null
		/// before that.
		/// </summary>
		public IBackStackViewsManagerAdapter FragmentManagerAdapterForTutorial { get; private set; }

		#endregion

		protected override void OnResumeFragments ()
		{
			Logger.Info ($"{nameof (OnResumeFragments)}");
			base.OnResumeFragments ();
			// Fragments have resumed, so transactions may run again.
			_fragmentTransactionAvailabilityService.IsEnabled = true;
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			Logger.Info ($"{nameof (OnCreate)}(Bundle {savedInstanceState.ToStringOrNullValue ("<NULL>")})");
			// A fresh cancellation source per creation; OnDestroy cancels it.
			_startupCancellationTokenSource = new PrivateCancellationToken ();
			using (StartupPerformanceService.Instance.Measure ($"MainActivity.{nameof (OnCreate)}"))
			{

				// Layout direction is set before any view is inflated so the whole hierarchy
				// inherits it.
				this.InitLayoutDirection ();

				DroidBranchService.InitializeIfNeeded(this);
					
				// The app theme is applied before base.OnCreate only below Android 12 (API 31) or
				// when the build uses a custom auth screen; otherwise the manifest theme is kept.
				if (Build.VERSION.SdkInt < BuildVersionCodes.S || ((IBuildConfiguration) DroidBuildConfiguration.Instance).CustomSolsatoAuthScreen)
				{
					SetTheme (Resource.Style.AppTheme);
				}

				#region Notifications
				// Android 13 (API 33) and later require a runtime grant to post notifications, so
				// the permission is requested only there and only when not already granted.
				if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
				{
					if (ContextCompat.CheckSelfPermission(this,
							Android.Manifest.Permission.PostNotifications) != Permission.Granted)
					{
						RequestPermissions (new string[] { Android.Manifest.Permission.PostNotifications }, REQUEST_NOTIFICATION_PERMISSIONS);
					}
				}
				#endregion
					
				// A null bundle means a fresh launch rather than a re-creation after a
				// configuration change or process restore.
				if (IsActivityCreatedForTheFirstTime (savedInstanceState))
				{
					// Orientation and drawing are frozen until OnPreDraw sees the view model; the
					// pre-draw listener is what later lifts the freeze.
					_isOrientationCanBeChanged = false;
					DrawingStateService.Value.IsDrawEnabled = false;
					RootContentView?.ViewTreeObserver?.AddOnPreDrawListener (this);
					// Runs asynchronously and does not block creation; it may finish after
					// OnCreate returns.
					TryToStartApplicationOnFirstActivityLaunch ();
				}

				// Runs before base.OnCreate so whatever the service clears is gone before the base
				// class restores state from the bundle.
				TryToClearBundle(savedInstanceState) ;

				Logger.Info ($"base.{nameof (OnCreate)}");
				using (StartupPerformanceService.Instance.Measure ($"base.{nameof (OnCreate)}"))
					base.OnCreate (savedInstanceState.NullifyIfEmpty ());

				using (StartupPerformanceService.Instance.Measure ($"Inflate {nameof (Resource.Layout.main_activity)}"))
					_rootContentView = LayoutInflater.From (this)?.Inflate (Resource.Layout.main_activity, null);

				using (StartupPerformanceService.Instance.Measure (nameof (SetContentView)))
					SetContentView (_rootContentView);

				// Must run after SetContentView, since every setup step looks up views from the
				// inflated layout.
				using (StartupPerformanceService.Instance.Measure (nameof (Initialize)))
					Initialize ();

				using (StartupPerformanceService.Instance.Measure (nameof (UpdateLayoutSettings)))
					UpdateLayoutSettings ();

				// Both calls are async and complete only after the resolver has initialized.
				SetupKeyboardEventsSource ();
				SubscribeToTutorialAvailabilityIfNeeded ();
			}


			// Initializes Xamarin.Essentials with this activity; its permission results are
			// forwarded from OnRequestPermissionsResult.
			Platform.Init(this, savedInstanceState);

			// Started here and disposed in OnStart, measuring the gap between the two callbacks.
			_performanceMeasureTimeSpentBetweenOnCreateAndOnStart = StartupPerformanceService.Instance.Measure($"{nameof(MainActivity)}. Time spent between OnCreate and OnStart");

		}

		private async void TryToStartApplicationOnFirstActivityLaunch ()
		{
			// A Firebase dynamic link takes precedence; only when it yields null is the URI read
			// from the intent itself.
			var launchUri = await TryToGetFirebaseDynamicLink (Intent) ?? GetLaunchUri (Intent);
			Logger.Info ($"CTXM-10279. First Activity launch - start application with uri {launchUri}");
			// A null URI results in no startup call.
			TryToStartApplicationWithUri (launchUri);
		}

		private static void TryToClearBundle(Bundle savedInstanceState)
		{
			RootResolver.Instance.Resolve<IClearBundleIfNeededService> ().ClearIfNeeded (savedInstanceState);
		}

		/// <summary>
		/// Android passes a null bundle only when there is no saved state to restore.
		/// </summary>
		private static bool IsActivityCreatedForTheFirstTime (Bundle savedInstanceState)
		{
			return savedInstanceState == null;
		}

		private void UpdateDrawerLockMode ()
		{
			// The drawer is swipeable only when a drawer exists and no tutorial shows; for
			// example, with a drawer and a visible tutorial it is locked closed.
			_drawerLayout?.SetDrawerLockMode (_hasDrawer && !ShowTutorial ? DrawerLayout.LockModeUnlocked : DrawerLayout.LockModeLockedClosed);
		}

		private async void SubscribeToTutorialAvailabilityIfNeeded ()
		{
			// Does nothing unless the build enables tutorials, and subscribes at most once per
			// activity instance.
			if (!((IBuildConfiguration) DroidBuildConfiguration.Instance).ShowTutorial)
				return;
			if (_tutorialAvailabilityUIThreadValueSource != null)
				return;

			await Resolver.Instance.InitializedTask;

			_tutorialAvailabilityUIThreadValueSource = Resolver.Instance.Resolve<IUIThreadTutorialAvailabilityValueSource> ();

			// Removed again in OnDestroy so the source does not keep calling a destroyed activity.
			_tutorialAvailabilityUIThreadValueSource.Invalidated += OnTutorialAvailabilityUIThreadValueSourceInvalidated;
		}

		private void OnTutorialAvailabilityUIThreadValueSourceInvalidated ()
		{
			// While a tutorial is available the screen is forced to portrait directly, ignoring
			// the startup gate; afterwards the last requested orientation is restored through the
			// gate.
			if (_tutorialAvailabilityUIThreadValueSource != null && _tutorialAvailabilityUIThreadValueSource.Value)
			{
				RequestedOrientation = ScreenOrientation.Portrait;
			}
			else
			{
				TryToSetAllowedRequestedOrientation (_lastRequestedScreenOrientation);
			}
		}

		protected override void OnDestroy()
		{
			Logger.Info("OnDestroy");

			if (_tutorialAvailabilityUIThreadValueSource != null)
				_tutorialAvailabilityUIThreadValueSource.Invalidated -= OnTutorialAvailabilityUIThreadValueSourceInvalidated;

			if (_appBar != null)
				_appBar.OffsetChanged -= OnAppBarOffsetChanged;

			_startupCancellationTokenSource?.Cancel ();
			_startupCancellationTokenSource = null;
			// The service may not exist yet if the activity is destroyed before resolver
			// initialization, hence the null check.
			_backStackSynchronizationService?.Dispose ();
			MainActivityUIThreadService.Value.OnActivityDestroyed (this);

			// Removes the pre-draw listener in case drawing never became enabled.
			RootContentView?.ViewTreeObserver?.RemoveOnPreDrawListener(this);

			base.OnDestroy ();
		}

		private async void SetupKeyboardEventsSource ()
		{
			await Resolver.Instance.InitializedTask;

			// Points the keyboard events source at the root view so it can detect the keyboard
			// appearing and disappearing.
			Resolver.Instance.Resolve <DroidKeyboardUIThreadEventsSource> ().SetViewToObserve (_rootContentView);
		}

		/// <summary>
		/// Returning false cancels the pending frame, so nothing is drawn until startup allows it.
		/// </summary>
		public bool OnPreDraw ()
		{
			// Second stage: drawing is allowed, so the listener removes itself, reopens the
			// orientation gate and applies the remembered orientation on the UI dispatcher.
			if (DrawingStateService.Value.IsDrawEnabled)
			{
				Logger.Info("CTXM-10279. Allow Draw");
				RootContentView?.ViewTreeObserver?.RemoveOnPreDrawListener(this);
				Logger.Info($"CTXM-10279. Set orientation {_lastRequestedScreenOrientation}, Current orientation = {RequestedOrientation}");
				_isOrientationCanBeChanged = true;
				SetOrientationAsync();
				return true;
			}

			// First stage: once a view model is attached, drawing is enabled for the next pass,
			// but this frame is still skipped; so at least one more pre-draw call is needed before
			// anything is drawn.
			if (ViewModel != null)
			{
				Logger.Info("CTXM-10279. Set IsDrawEnabled");
				DrawingStateService.Value.IsDrawEnabled = true;
			}
			Logger.Info("CTXM-10279. Skip Draw");
			return false;
		}

		/// <summary>
		/// Queues the orientation change through the UI dispatcher at default priority rather than
		/// applying it inside the pre-draw callback.
		/// </summary>
		private void SetOrientationAsync ()
		{
			Resolver.Instance
				.Resolve <IUIThreadDispatcher> ()
				.ExecuteAsync
				(
					() => { SetAllowedRequestedOrientation (_lastRequestedScreenOrientation); },
					DispatcherPriority.Default,
					PublicCancellationToken.None
				);
		}

		/// <summary>
		/// The order matters: the action bar, drawer, balance line and progress circle fields must
		/// be assigned before Bind reads them.
		/// </summary>
		private void Initialize()
		{
			using (StartupPerformanceService.Instance.Measure (nameof (SetupActionBar)))
				SetupActionBar ();

			using (StartupPerformanceService.Instance.Measure (nameof (SetupDrawer)))
				SetupDrawerOnActivityCreate ();

			using (StartupPerformanceService.Instance.Measure (nameof (SetupBalanceLine)))
				SetupBalanceLine ();

			using (StartupPerformanceService.Instance.Measure (nameof (SetupProgressCircleVisibility)))
				SetupProgressCircleVisibility ();

			// Async and not measured here; it finishes after resolver initialization, possibly
			// after Bind has run.
			InitializeFragmentManagerAdapter ();

			using (StartupPerformanceService.Instance.Measure (nameof (Bind)))
				Bind ();
		}

		private async void InitializeFragmentManagerAdapter ()
		{
			using (StartupPerformanceService.Instance.Measure ($"Create {nameof (BackStackSynchronizationService)}"))
			{
				await Core.Framework.Extension.Application.Resolver.Instance.InitializedTask;

				// The same adapter instance is exposed for the tutorial and handed to the back
				// stack service, so both work on one fragment manager.
				var fragmentManagerAdapter = FragmentManagerAdapterForTutorial = new FragmentManagerAdapter (SupportFragmentManager, Resolver.Instance.Resolve <Droid.ViewModels.Main.Progress.IUIThreadNavigationEvents> ());
				var mainActivityFragmentActivator = new MainActivityFragmentActivator (this, Resolver.Instance.Resolve<IDataContextBundleService>());
				// The availability service is passed in so the synchronization service can hold
				// off fragment commits while the activity cannot accept them.
				_backStackSynchronizationService = Resolver.Instance.Resolve <IBackStackSynchronizationServiceFactory> ().Create (mainActivityFragmentActivator, fragmentManagerAdapter, _fragmentTransactionAvailabilityService);
			}
		}

		private void SetupProgressCircleVisibility ()
		{
			_progressCircle = FindViewById <ProgressCircle> (Resource.Id.customProgress);
			// The full-screen progress circle's visibility depends on whether the custom
			// auth-screen theme name setting is null or empty.
			if (_progressCircle != null)
				_progressCircle.Visibility = DroidBuildConfiguration.Instance.CustomSolsatoAuthScreenThemeName
					.IsNullOrEmpty ().ToViewState ();
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			Logger.Info ($"{nameof (OnSaveInstanceState)}");
			// Disabled before the base call because fragment commits are no longer allowed once
			// state is being saved.
			_fragmentTransactionAvailabilityService.IsEnabled = false;
			base.OnSaveInstanceState (outState);
			// Logs the length of the bundle's string form as a rough size indicator.
			Logger.Info($"Bundle length: {outState?.ToString ().Length}");
		}

		private void SetupBalanceLine ()
		{
			_balanceLineView = FindViewById<BalanceLine.BalanceLineView> (Resource.Id.balanceLineView);
		}

		private void SetupActionBar ()
		{
			_toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar> (Resource.Id.toolbarView);
			// The toolbar becomes the support action bar; its title is hidden and the Home button
			// is shown, which OnOptionsItemSelected handles.
			SetSupportActionBar (_toolbar);
			SupportActionBar?.SetDisplayShowTitleEnabled (false);
			SupportActionBar?.SetDisplayHomeAsUpEnabled (true);
			_appBar = FindViewById <AppBarLayout> (Resource.Id.appBar);
			// Removed in OnDestroy.
			_appBar.OffsetChanged += OnAppBarOffsetChanged;
		}

		private void OnAppBarOffsetChanged(object sender, AppBarLayout.OffsetChangedEventArgs e)
		{
			// For example, an offset of -25 is below -10 and shrinks the button, while -5 extends
			// it again.
			if (e.VerticalOffset < FloatingActionButtonShrinkOffset)
				FloatingActionButton?.Shrink();
			else
				FloatingActionButton?.Extend();
		}

		private void SetupDrawer (bool hasDrawer)
		{
			Logger.Info (string.Format ("{0} {1}", nameof (SetupDrawer), hasDrawer));
			// Before the drawer is set up on creation the toggle is null, so only the flag and the
			// lock mode are updated.
			if (_actionBarDrawerToggle != null)
				_actionBarDrawerToggle.DrawerIndicatorEnabled = hasDrawer;
			
			_hasDrawer = hasDrawer;
				
			UpdateDrawerLockMode ();
		}

		private void SetupDrawerOnActivityCreate ()
		{
			_drawerLayout = FindViewById<DrawerLayout> (Resource.Id.drawerLayout);
			// Zero is passed for both accessibility description resources of the toggle.
			_actionBarDrawerToggle = new AndroidX.AppCompat.App.ActionBarDrawerToggle (this,  _drawerLayout,
																0,
																0);
			_drawerLayout?.AddDrawerListener (_actionBarDrawerToggle);

			// Brings the toolbar indicator in line with the drawer's current open or closed state.
			_actionBarDrawerToggle.SyncState ();
			_navigationView = FindViewById<MenuNavigationView> (Resource.Id.navigationView);

			// Runs once at creation, using whatever _hasDrawer holds at that moment.
			HideMainMenuIfNeeded ();
		}

		private void TryToSetAllowedRequestedOrientation (ScreenOrientation screenOrientation)
		{
			// Always recorded, even when the gate is closed, so OnPreDraw or the tutorial handler
			// can apply it later.
			_lastRequestedScreenOrientation = screenOrientation;

			Logger.Info($"CTXM-10279. Try to set orientation {screenOrientation}, Current orientation = {RequestedOrientation}, IsOrientationCanBeChanged = {_isOrientationCanBeChanged}");

			if (!_isOrientationCanBeChanged)
			{
				Logger.Info("CTXM-10279. Skip changing orientation");
				return;
			}

			SetAllowedRequestedOrientation(screenOrientation);
		}

		private void SetAllowedRequestedOrientation(ScreenOrientation screenOrientation)
		{
			// When the tutorial source is not yet resolved, the tutorial counts as unavailable and
			// the requested orientation is used as is.
			var isTutorialEnabled = _tutorialAvailabilityUIThreadValueSource?.Value ?? false;

			var newRequestedScreenOrientation = isTutorialEnabled ? ScreenOrientation.Portrait : screenOrientation;

			RequestedOrientation = newRequestedScreenOrientation;
		}

		private async void HideMainMenuIfNeeded ()
		{
			await Resolver.Instance.InitializedTask;

			var mainMenuVisibilityService = Resolver.Instance.Resolve<IMainMenuVisibilityService>();

			// With no drawer, a menu left open in the visibility service is closed so its state
			// does not contradict the layout.
			if (!_hasDrawer && mainMenuVisibilityService.IsOpened)
				mainMenuVisibilityService.IsOpened = false;
		}

		private void Bind ()
		{
			// All bindings are collected in one set and only take effect when Apply is called at
			// the end.
			var bindingSet = new BindingDescriptionSet<MainActivity, Droid.ViewModels.Main.IDroidMainPageViewModel> (this);

			var notificationPanelView = FindViewById<NotificationPanelView> (Resource.Id.notificationPanel);
			var actionBarView = FindViewById<ActionBarView>(Resource.Id.actionBarView);
			var tutorialView = FindViewById<TutorialView>(Resource.Id.tutorial);

			bindingSet
				.BindDataContext (
					_progressCircle,
					vm => vm.FullScreenProgressViewModel)
				.BindDataContext (
					notificationPanelView,
					vm => vm.NotificationPanelViewModel)
				.BindDataContext (
					_balanceLineView,
					vm => vm.BalanceLineViewModel)
				.BindVisibility (
					_balanceLineView,
					vm => vm.BalanceLineViewModel.IsVisible)
				.BindDataContext (
					actionBarView,
					model => model.ActionBarViewModel)
				.BindProperty (
					_navigationView,
					v => v.DataContext,
					vm => vm.MenuViewModel,
					BindingMode.OneWay)
				.BindDataContext (
					tutorialView,
					vm => vm.TutorialViewModel)
				.BindDrawerLayoutVisibility (
					_drawerLayout,
					model => model.MenuViewModel.IsOpened)
				.BindVisibility (
					FloatingActionButton,
					vm => vm.ActionButtonViewModel.IsVisible,
					ViewStates.Gone)
				.BindVisibility (
					tutorialView,
					vm => vm.TutorialViewModel.ShowTutorial)
				.BindClickAndEnability (
					FloatingActionButton,
					vm => vm.ActionButtonViewModel.Command)
				.BindIconResource (
					FloatingActionButton,
					vm => vm.ActionButtonViewModel.ButtonType,
					FloatingButtonTypeToImageConverter.Instance)
				.BindText (
					FloatingActionButton,
					vm => vm.ActionButtonViewModel.Caption)
				.BindVisibility (
					BottomMenuView,
					vm => vm.BottomMenuViewModel.IsVisible,
					ViewStates.Gone)
				.BindDataContext (
					BottomMenuView,
					vm => vm.BottomMenuViewModel)
				.BindVisibility (
					BottomNavigationShadowView,
					vm => vm.BottomMenuViewModel.IsVisible,
					ViewStates.Gone)
				.BindDataContext (
					NavigationProgressCircle,
					vm => vm.NavigationProgressViewModel)
				.BindOneWay (
					this,
					(v, value) => v.ShowMainMenuButton = value,
					vm => vm.DrawerViewModel.ShowMainMenu)
				.BindOneWay (
					this,
					(v, value) => v.Orientation = value,
					vm => vm.ScreenOrientationViewModel.ScreenOrientation)
				.BindOneWay (
					this,
					(v, state) =>
					{
						// The state is a bit set; for example, Visible alone shows a fixed
						// toolbar, while Visible together with Scrollable shows one that scrolls
						// away with content.
						v.ActionBarIsScrollable = state.HasBitFlag (ActionBarState.Scrollable);
						v.ActionBarIsVisible = state.HasBitFlag (ActionBarState.Visible);
					},
					vm => vm.ActionBarViewModel.State);
			
			bindingSet.Apply ();
		}

		private void UpdateLayoutSettings ()
		{
			// Expands the app bar with animation and clears toolbar menu items; it runs on
			// creation and after every back stack change.
			_appBar?.SetExpanded (true, true);
			_toolbar?.Menu?.Clear ();
		}

		protected override void OnStart ()
		{
			Logger.Info ($"{nameof (OnStart)}");
			// Registers this instance again here and in OnResume, so the provider points at the
			// activity that is currently visible.
			MainActivityUIThreadService.Value.SetActivity (this);
			// Ends the OnCreate-to-OnStart measurement; the null check covers a start without a
			// preceding creation measurement.
			_performanceMeasureTimeSpentBetweenOnCreateAndOnStart?.Dispose();
			using (StartupPerformanceService.Instance.Measure ($"{nameof (MainActivity)}.{nameof (OnStart)}"))
			{
				// Subscribed on start and unsubscribed in OnStop, so these handlers run only while
				// the activity is visible.
				SupportFragmentManager.BackStackChanged += BackStackChanged;
				if (_drawerLayout != null)
					_drawerLayout.DrawerOpened += OnDrawerOpened;
				using (StartupPerformanceService.Instance.Measure ($"base.{nameof (OnStart)}"))
					base.OnStart ();
			}
			_performanceMeasureTimeSpentBetweenOnStartAndOnResume = StartupPerformanceService.Instance.Measure($"{nameof(MainActivity)}. Time spent between OnStart and OnResume");
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			using (TimeLog.Start (this, nameof (OnOptionsItemSelected)))
			{
				// Only the toolbar Home button is handled here; any other item goes to the base
				// implementation.
				if (item.ItemId != Android.Resource.Id.Home)
				{
					return base.OnOptionsItemSelected (item);
				}
				// Home opens the drawer when there is one; otherwise it acts as back navigation
				// flagged as coming from the menu button.
				if (_hasDrawer)
					_drawerLayout?.OpenDrawer (GravityCompat.Start);
				else
					OnBackPressed (true);
				return true;
			}

		}

		protected override void OnResume ()
		{
			Logger.Info ($"{nameof (OnResume)} started");
			MainActivityUIThreadService.Value.SetActivity (this);
			// Ends the OnStart-to-OnResume measurement begun in OnStart.
			_performanceMeasureTimeSpentBetweenOnStartAndOnResume?.Dispose();

			using(StartupPerformanceService.Instance.Measure($"{nameof(MainActivity)}.{nameof(OnResume)} -> base.{nameof(OnResume)}"))
			{
				base.OnResume();
			}

			// Marks the window as shown for startup timing after the base resume completes.
			StartupPerformanceService.Instance.StopWindowShown();
			Logger.Info ($"{nameof (OnResume)} finished");
		}

		public override void OnCreate (Bundle savedInstanceState, PersistableBundle persistentState)
		{
			// Clears the window exit transition before the base call.
			if (Window != null)
				Window.ExitTransition = null;
			Logger.Info ($"{nameof (OnCreate)}(Bundle {savedInstanceState}, PersistableBundle {persistentState})");
			base.OnCreate (savedInstanceState, persistentState);
		}

		protected override void OnNewIntent (Intent intent)
		{
			using (StartupPerformanceService.Instance.Measure($"{nameof(MainActivity)}: {nameof(OnNewIntent)}(Intent intent)"))
			{
				// Here the URI comes only from the intent; no Firebase dynamic link lookup is made
				// for new intents.
				var launchUri = GetLaunchUri(intent);
				Logger.Info ($"CTXM-10279. {nameof (OnNewIntent)}. Try to start application with launchUri = {launchUri}");
				TryToStartApplicationWithUri (launchUri);
				Logger.Info ("CTXM-10279. After launch");
				// Replaces the stored intent so later reads of Intent see the newest one.
				Intent = intent;
				base.OnNewIntent(intent);
			}
		}

		private static void TryToStartApplicationWithUri (string launchUri)
		{
			// A null URI means there is nothing to start, so no work is queued.
			if (launchUri == null)
				return;
			// The startup handler is invoked on the main thread after the resolver finishes
			// initializing, even if the link arrives earlier.
			Resolver.Instance
				.ExecuteInMainThreadWhenInitialized (
					() => Resolver.Instance.Resolve <IApplicationStartupHandler> ().Start (launchUri));
		}

		private static string GetLaunchUri (Intent intent)
		{
			// Falls back to the action-send handling when the general intent handling yields no
			// launch URI.
			return HandleIntentService.HandleIntent (intent).LaunchUri ?? HandleIntentService.HandleIntentActionSend (intent);
		}

		private async Task <string> TryToGetFirebaseDynamicLink (Intent intent)
		{
			// Without Google Play Services the dynamic-link API is not called and the regular
			// intent URI is used instead.
			if (!GooglePlayServicesAvailabilityStaticService.IsAvailable)
			{
				Logger.Info ("Firebase dynamic link is not initialized because Google Play Services are not available.");
				return null;
			}
			try
			{
				// Returns null when the intent carries no pending dynamic link.
				if (await FirebaseDynamicLinks.Instance.GetDynamicLink (intent) is PendingDynamicLinkData pendingDynamicLinkData)
				{
					var dynamicLink = pendingDynamicLinkData.Link?.ToString ();
					Logger.Info ($"Firebase dynamic link received. Deeplink = {dynamicLink}");
					// The link is stored for analytics in addition to being returned for startup.
					SaveDynamicLinkDeeplinkInCache (dynamicLink);
					return dynamicLink;
				}
				return null;
			}
			catch (Android.Gms.Common.Apis.ApiException e)
			{
				// An API exception is logged as a warning and treated as no link; other exceptions
				// are not caught here.
				Logger.Warn(e);
			}
			return null;
		}

		private static void SaveDynamicLinkDeeplinkInCache (string deepLink)
		{
			// The link is written once the resolver is initialized, on the main thread.
			Resolver.Instance
				.ExecuteInMainThreadWhenInitialized (
					() => Resolver.Instance
						.Resolve<Mobile.Infrastructure.Analytic.CustomInAppEvents.IFirebaseDynamicLinksSetter> ().Link =
						deepLink);
		}

		protected override void OnPause ()
		{
			Logger.Info ($"{nameof (OnPause)}");
			// Hides the keyboard from the focused view before the activity loses the foreground.
			CurrentFocus.HideKeyboard ();
			base.OnPause ();
		}

		protected override void OnStop ()
		{
			Logger.Info ($"{nameof (OnStop)}");
			// Transactions are disabled before the base call, mirroring OnSaveInstanceState.
			_fragmentTransactionAvailabilityService.IsEnabled = false;
			base.OnStop();
			SupportFragmentManager.BackStackChanged -= BackStackChanged;
			if (_drawerLayout != null)
				_drawerLayout.DrawerOpened -= OnDrawerOpened;
		}

		public override void OnBackPressed ()
		{
			OnBackPressed (false);
		}

		/// <summary>
		/// Before the resolver is initialized a back press is ignored entirely; the base
		/// implementation is never called, so the activity does not close.
		/// </summary>
		private static void OnBackPressed (bool menuBackPressed)
		{
			if (!Resolver.Instance.IsInitialized)
				return;
			Resolver.Instance.Resolve <IBackPressedUIThreadHandler> ().OnBackPressed (menuBackPressed);
		}

		private void BackStackChanged (object sender, EventArgs e)
		{
			// Every change in the fragment back stack resets the app bar and toolbar menu.
			UpdateLayoutSettings ();
		}

		private static void OnDrawerOpened (object sender, DrawerLayout.DrawerOpenedEventArgs args)
		{
			// Each time the drawer opens, a screen view named Menu is recorded.
			ScreenAnalyticStaticService.TrackScreen ("Menu");
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			// The base class handles the result first, then the shared results service dispatches
			// it to its listeners.
			ActivityResultsService.Instance.OnActivityResult (requestCode, resultCode, data);
		}

		public override void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			// Xamarin.Essentials receives the result before the base class.
			Platform.OnRequestPermissionsResult (requestCode, permissions, grantResults);
			base.OnRequestPermissionsResult (requestCode, permissions, grantResults);
		}

		public override bool DispatchTouchEvent (MotionEvent motionEvent)
		{
			try
			{
				if (motionEvent != null)
				{
					// Returning true marks move events as consumed, so child views cannot scroll
					// while the lock is on.
					if (IsScrollLocked && motionEvent.Action == MotionEventActions.Move)
						return true;
					// Other events pass on normally after the keyboard check.
					HideKeyboardOnTapOutsideOfFocusedControl (motionEvent);
				}
				return base.DispatchTouchEvent (motionEvent);
			}
			catch (Exception)
			{
				// Logs and rethrows, so the exception still reaches the caller.
				Logger.Info("Exception in DispatchTouchEvent");
				throw;
			}
		}

		protected override void OnRestart ()
		{
			Logger.Info ($"{nameof (OnRestart)}");
			base.OnRestart ();
		}

		private void HideKeyboardOnTapOutsideOfFocusedControl (MotionEvent motionEvent)
		{
			// Only the initial finger-down event is checked; moves and lifts never hide the
			// keyboard.
			if (motionEvent.Action != MotionEventActions.Down)
				return;
			var currentFocus = CurrentFocus;
			if (currentFocus == null)
				return;
			// Hides the keyboard only when the tap lands outside the focused view and not on
			// another editable field.
			if (currentFocus.IsTappedOutside (motionEvent) && NeedToHideKeyboard (motionEvent))
				currentFocus.HideKeyboard ();
		}

		private bool NeedToHideKeyboard (MotionEvent motionEvent)
		{
			// When the root is not a view group there are no children to inspect, so the keyboard
			// is hidden.
			if (!(_rootContentView is ViewGroup rootContentView))
				return true;
			
			// The touch point is in raw screen coordinates; a tap on any enabled text field or
			// text input layout under it keeps the keyboard open, since focus is just moving to
			// another field.
			return !(from view in rootContentView.FindChildViewsAtPosition ((int) motionEvent.RawX, (int) motionEvent.RawY)
				let isTouchableEditText = view is Google.Android.Material.TextField.TextInputLayout textInputLayout ?
					textInputLayout.Enabled : view is EditText editText && editText.Enabled
				where isTouchableEditText
				select view).Any ();
		}

		/// <summary>
		/// These lookups search the view hierarchy on every access rather than caching the view.
		/// </summary>
		private BottomMenuView BottomMenuView
			=> FindViewById<BottomMenuView> (Resource.Id.bottomMenuView);

		private View BottomNavigationShadowView
			=> FindViewById<View> (Resource.Id.bottomNavigationViewShadow);

		private NavigationProgressCircle NavigationProgressCircle
			=> FindViewById<NavigationProgressCircle> (Resource.Id.navigationProgressProgressCircle);

		/// <summary>
		/// The platform content frame that holds the inflated layout; it carries the pre-draw
		/// listener.
		/// </summary>
		private View RootContentView
			=> FindViewById<View> (Android.Resource.Id.Content);

		private ExtendedFloatingActionButton FloatingActionButton
			=> FindViewById <ExtendedFloatingActionButton> (Resource.Id.floatingActionButton);
	}
}
