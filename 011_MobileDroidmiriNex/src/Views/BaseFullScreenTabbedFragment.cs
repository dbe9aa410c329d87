/*
 * Serves as the base for full-screen fragments that show a tab row over a swipeable pager, with an
 * onboarding ribbon and an optional progress bar. OnLayoutCreated builds the pager adapter, and
 * Prebind and CreateBindings both use it without a null check, so layout creation has to come
 * first. Prebind copies the view model's current state into the views, and the bindings then keep
 * them in step with later changes.
 */
using System;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Android.Views;
using Mobile.Droid.miriNex.Views.Main;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseFullScreenTabbedFragment<TViewModel> : BaseFullScreenFragment<TViewModel> where TViewModel : class, ITabbedPageViewModel
	{
		#region Constructors and Destructors

		protected BaseFullScreenTabbedFragment()
		{
			// Sets the auto-property declared at the end of the class, so every tabbed fragment
			// starts with Late unless a value is assigned later.
			InflatePriority = InflatePriority.Late;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Null until OnLayoutCreated runs, and disposed in OnLayoutDestroy.
		/// </summary>
		private ViewPager2Adapter _viewPager2Adapter;

		#endregion

		#region Public and internal methods

		public override BindMode Prebind(TViewModel viewModel)
		{
			base.Prebind(viewModel);

			// These one-time copies put the ribbon, the pages and the swipe lock in their current
			// state before the bindings from CreateBindings take over.
			FluidOnBoardingRibbonView.DataContext = viewModel.FluidOnBoardingRibbonViewModel;
			FluidOnBoardingRibbonView.Visibility = viewModel.FluidOnBoardingRibbonViewModel.IsRibbonVisible.ToViewState();

			_viewPager2Adapter.TabViewModels = viewModel.TabViewModelCollection;
			_viewPager2Adapter.SelectedTabViewModel = viewModel.SelectedTabViewModel;
			_viewPager2Adapter.IsSwipeLocked = viewModel.IsSwipeLocked;

			return BindMode.Lazy;
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Selection is TwoWay on both the adapter and the tabs line, so a change made in
			// either control goes back to the view model and reaches the other control through it.
			// The tab collection and the swipe lock flow only from the view model.
			bindingSet
				.BindProperty(
					_viewPager2Adapter,
					v => v.TabViewModels,
					vm => vm.TabViewModelCollection)
				.BindProperty(
					_viewPager2Adapter,
					v => v.SelectedTabViewModel,
					vm => vm.SelectedTabViewModel,
					BindingMode.TwoWay)
				.BindProperty(
					_viewPager2Adapter,
					v => v.IsSwipeLocked,
					vm => vm.IsSwipeLocked);

			bindingSet
				.BindProperty(
					TabsLine,
					v => v.TabViewModels,
					vm => vm.TabViewModelCollection)
				.BindProperty(
					TabsLine,
					v => v.SelectedTabViewModel,
					vm => vm.SelectedTabViewModel,
					BindingMode.TwoWay)
				.BindVisibility(
					TabsLine,
					vm => vm.ShowTabBar);

			// ProgressBar is looked up by ProgressBarId on each access, and a layout may not
			// contain it. When it is present, it shows while IsInitialized is false.
			if (ProgressBar != null)
			{
				bindingSet
					.BindInvertedVisibility(
						ProgressBar,
						vm => vm.IsInitialized);
			}

			bindingSet
					.BindDataContext(
						FluidOnBoardingRibbonView,
						vm => vm.FluidOnBoardingRibbonViewModel)
					.BindVisibility(
						FluidOnBoardingRibbonView,
						vm => vm.FluidOnBoardingRibbonViewModel.IsRibbonVisible);
		}

		protected override void OnLayoutCreated()
		{
			using (var time = TimeLog.Start(this, PerformanceLogMark.TabbedFragmentLayoutInflated))
			{
				base.OnLayoutCreated();
				// The constructor reads the child fragment manager, the pager found by
				// ViewPager2Id and IsInfiniteScrollEnabled, once each.
				_viewPager2Adapter = new ViewPager2Adapter(ChildFragmentManager, ViewPager2, IsInfiniteScrollEnabled);
			}
		}

		protected override void OnLayoutDestroy()
		{
			// The null-conditional covers a destroy that happens before any layout was created.
			_viewPager2Adapter?.Dispose();
			base.OnLayoutDestroy();
		}

		#endregion

		#region Properties

		protected override int LayoutId
		{
			get
			{
				return 2131428018;
			}
		}

		/// <summary>
		/// These ids are virtual so that a subclass can point the lookups below at other views.
		/// </summary>
		protected virtual int TabLayoutId
		{
			get
			{
				return 2131230939;
			}
		}

		protected virtual int RibbonViewId
		{
			get { return 2131230937; }
		}

		protected virtual int ViewPager2Id
		{
			get
			{
				return 2131230936;
			}
		}

		protected virtual int ProgressBarId
		{
			get
			{
				return 2131230938;
			}
		}

		/// <summary>
		/// This is read only when the adapter is created, so an override must already return its
		/// value when OnLayoutCreated runs.
		/// </summary>
		protected virtual bool IsInfiniteScrollEnabled
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// None of these view lookups is cached; each access searches again.
		/// </summary>
		private SmallProgressBar ProgressBar
		{
			get { return FindViewById<SmallProgressBar>(ProgressBarId); }
		}

		private FluidOnBoardingRibbonView FluidOnBoardingRibbonView
		{
			get { return FindViewById<FluidOnBoardingRibbonView>(RibbonViewId); }
		}

		private Controls.ViewPager.TabsLine.TabsLineView TabsLine 
        {
			get { return FindViewById<Controls.ViewPager.TabsLine.TabsLineView>(TabLayoutId); }
		}

		private AndroidX.ViewPager2.Widget.ViewPager2 ViewPager2
		{
			get { return FindViewById<AndroidX.ViewPager2.Widget.ViewPager2>(ViewPager2Id); }
		}

		public override InflatePriority InflatePriority { get; set; }

		#endregion
	}
}
