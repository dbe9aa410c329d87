/*
 * Hosts one onboarding step inside the ribbon and replaces its single child view whenever the
 * ribbon view model's current step changes. Prebind copies CurrentViewModel into
 * ContentDataContext straight away, and CreateBindings keeps that property bound afterwards, so
 * each later change flows through the ContentDataContext setter. The setter builds a
 * FluidOnBoardingView for the step's state, and SetContentView swaps it in and disposes the
 * previous child.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;
using System;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.FluidOnBoardingRibbonView")]
    public class FluidOnBoardingRibbonView : BindableView<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel>
    {
        /// <summary>
        /// The step view model currently shown. The setter compares it by reference to skip
        /// rebuilding the same step.
        /// </summary>
        private IFluidOnBoardingItemViewModel _contentDataContext;

        public FluidOnBoardingRibbonView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }


        protected override int LayoutId => Resource.Layout.layout_onboarding_ribbon;

        [UsedImplicitly]
        public IFluidOnBoardingItemViewModel ContentDataContext
        {
            get => _contentDataContext;
            set
            {
                // If the same instance is assigned twice, for example from Prebind and then from
                // the binding, the setter returns here and the view is not rebuilt.
                if (_contentDataContext == value)
                    return;

                _contentDataContext = value;
                // A null step is stored, but the current child stays in place rather than being
                // cleared.
                if (value == null)
                    return;

                var view = CreateViewAndSetDataContext(value);
                SetContentView(view);
            }
        }

        private Android.Views.View CreateViewAndSetDataContext(IFluidOnBoardingItemViewModel fluidOnBoardingItemViewModel)
        {
            // All seven listed states produce the same FluidOnBoardingView, and any other state
            // value throws.
            switch (fluidOnBoardingItemViewModel.State)
            {
                case FluidOnboardingRibbonState.Entry:
                case FluidOnboardingRibbonState.AccountType:
                case FluidOnboardingRibbonState.AccountStatus:
                case FluidOnboardingRibbonState.CreateNewAccount:
                case FluidOnboardingRibbonState.Login:
                case FluidOnboardingRibbonState.ForgotPassword:
                case FluidOnboardingRibbonState.Finish:
                    var onboardingView = new FluidOnBoardingView(Context)
                    {
                        DataContext = fluidOnBoardingItemViewModel,
                    };
                    // Only the AccountStatus and Login steps get the fixed resource id. Other
                    // steps keep the view's default id.
                    if (fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.AccountStatus
                        || fluidOnBoardingItemViewModel.State == FluidOnboardingRibbonState.Login)
                    {
                        onboardingView.Id = Resource.Id.FluidOnBoardingView_Id;
                    }
                    return onboardingView;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override BindMode Prebind(IFluidOnBoardingRibbonViewModel viewModel)
        {
            base.Prebind(viewModel);
            // Reads the view model that the base call has just taken and shows its step at once.
            // When the binding later assigns the same instance, the equality check makes it a
            // no-op.
            ContentDataContext = DataContext.CurrentViewModel;
            return BindMode.ReactivePost;
        }

        protected override void CreateBindings(BindingDescriptionSet<FluidOnBoardingRibbonView, IFluidOnBoardingRibbonViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindProperty(
                this,
                view => view.ContentDataContext,
                viewModel => viewModel.CurrentViewModel);
        }

        private void SetContentView(Android.Views.View view)
        {
            // Assumes at most one child, because only index 0 is removed and disposed. On the
            // first call the layout has no children, GetChildAt returns null, and the new view is
            // simply added.
            var child = GetChildAt(0);
            if (child != null)
            {
                RemoveView(child);
                child.Dispose();
            }

            AddView(view);
        }
    }
}
