/*
 * Hosts a tab of strategy providers that shows one collection either as a list or as cards,
 * depending on the view model. Prebind sets the visibility of the two recycler views from the
 * current mode before bindings run. CreateBindings then wires both views to the same items, footer
 * and paging command, and keeps their visibility opposite each other. OnLayoutCreated attaches a
 * keyboard-margin behaviour, a filter text handler and the end icon listener, and OnLayoutDestroy
 * detaches each of them. Editing the filter text changes the empty-state message, and tapping the
 * end icon raises an event bound to HideFilterCommand.
 */
using System;
using Android.OS;
using Android.Text;
using Google.Android.Material.TextField;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Android.Widget;
using static Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public sealed class FilteredStrategyProvidersTabView :
        TabFragment<IFilteredStrategyProvidersTabViewModel>,
        IOnClickListener
    {
        /// <summary>
        /// Static cache shared by every instance of this tab, filled on first read of
        /// TopViewModelService.
        /// </summary>
        private static ITopViewModelService _topViewModelService;
        /// <summary>
        /// Kept so OnLayoutDestroy can unsubscribe the behaviour's keyboard handlers; it is null
        /// until OnLayoutCreated runs.
        /// </summary>
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;

        protected override int LayoutId => Resource.Layout.filtered_strategy_providers_tab_view;

        private static ITopViewModelService TopViewModelService => _topViewModelService
                                                                   ?? (_topViewModelService = Resolver.Instance.Resolve<ITopViewModelService>());

        /// <summary>
        /// Called because this fragment is registered as the end icon click listener; the raised
        /// event reaches HideFilterCommand through the binding made in CreateBindings.
        /// </summary>
        public void OnClick(View v)
        {
            FilterTextTextInputLayoutEndIconClicked.Raise(null);
        }

        public override Droid.Infrastructure.Views.BindMode Prebind(IFilteredStrategyProvidersTabViewModel viewModel)
        {
            // With inverted state the list shows only when card mode is off, so exactly one of the
            // two views is visible from the start.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Passes a lambda rather than the type itself, so the behaviour reads the current
            // DataContext type each time a keyboard event fires.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);

            if (FilterTextInputEditText != null)
            {
                FilterTextInputEditText.TextChanged += OnFilterTextChanged;
            }
            
            FilterTextTextInputLayout?.SetEndIconOnClickListener(this);
        }
        /// <summary>
        /// Every edit of the filter text chooses the empty-state message again.
        /// </summary>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            UpdateNoStrategiesFoundText();
        }

        /// <summary>
        /// Undoes each hookup made in OnLayoutCreated: it removes the text handler, disposes the
        /// behaviour so it leaves the keyboard events, and clears the end icon listener.
        /// </summary>
        protected override void OnLayoutDestroy()
        {
            if (FilterTextInputEditText != null)
            {
                FilterTextInputEditText.TextChanged -= OnFilterTextChanged;
            }

            _fixNoItemsTextViewOnKeyboardShownBehaviour?.Dispose();
            
            if (FilterTextTextInputLayout != null)
            {
                // Passing null clears the listener set in OnLayoutCreated.
                FilterTextTextInputLayout.SetEndIconOnClickListener(null);
            }

            base.OnLayoutDestroy();
        }

        /// <summary>
        /// CreateBindings binds this event through its name as a string, so renaming it also
        /// requires changing that string.
        /// </summary>
        public event EventHandler FilterTextTextInputLayoutEndIconClicked;

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Sets the empty-state message for the current filter text right after localization.
            UpdateNoStrategiesFoundText();
        }

        /// <summary>
        /// Uses the "please adjust" string when the filter text is null or empty, and the plain "no
        /// strategies found" string otherwise.
        /// </summary>
        private void UpdateNoStrategiesFoundText()
        {
            NoStrategiesFoundTextView.Text = FilterTextInputEditText.Text.IsNullOrEmpty()
                                                 ? MobileStrings.StrategyProvidersTabView_NoStrategiesFoundPleaseAdjust
                                                 : MobileStrings.StrategyProvidersTabView_NoStrategiesFound;
        }

        /// <summary>
        /// Static callback for BindOneWay on IsSearchVisible, with the fragment passed in as self.
        /// When the current tab is a filtered provider tab and the edit text exists and has not
        /// been disposed, true focuses the field and shows the keyboard, and false hides the
        /// keyboard.
        /// </summary>
        private static void RequestFocusOrHideKeyboard(FilteredStrategyProvidersTabView self, bool isVisible)
        {
            // Returns early when another tab is on top, so a tab that is not shown neither takes
            // focus nor closes the keyboard.
            if (TopViewModelService.UIThreadCurrentTabViewModel is not IFilteredStrategyProvidersTabViewModel)
            {
                return;
            }

            if (self.FilterTextInputEditText == null || self.FilterTextInputEditText.IsDisposedByAndroid())
            {
                return;
            }

            if (isVisible)
            {
                self.FilterTextInputEditText?.SetFocusAndShowKeyboard();
            }
            else
            {
                self.FilterTextInputEditText?.HideKeyboard();
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFilteredStrategyProvidersTabViewModel>, IFilteredStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each view gets a holder for its own item style, and both share the footer holder
            // type.
            StrategyProvidersListView
                .SetViewHolderCreator((itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));
            
            StrategyProvidersCardsView
                .SetViewHolderCreator((itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            // Both views bind to the same collection, footer and ShowMoreCommand, so scrolling to
            // the bottom loads more in either mode.
            bindingSet
                .BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersListView, vm => vm.FooterViewModel)
                .BindProperty(StrategyProvidersListView, v => v.IsFooterVisible, vm => vm.IsFooterVisible, BindingMode.Default)
                .BindScrolledToBottom(StrategyProvidersListView, vm => vm.ShowMoreCommand);

            bindingSet
                .BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersCardsView, vm => vm.FooterViewModel)
                .BindProperty(StrategyProvidersCardsView, v => v.IsFooterVisible, vm => vm.IsFooterVisible, BindingMode.Default)
                .BindScrolledToBottom(StrategyProvidersCardsView, vm => vm.ShowMoreCommand);

            bindingSet
                .BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);
            
            // Ties the filter field to SearchText, and makes the panel's visibility and the
            // keyboard follow IsSearchVisible.
            bindingSet
                .BindTextInputLayout(FilterTextTextInputLayout, vm => vm.SearchViewModel.SearchText)
                .BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible)
                .BindOneWay(this, RequestFocusOrHideKeyboard, vm => vm.SearchViewModel.IsSearchVisible);
            
            bindingSet
                .BindVisibility(SmallProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);

            // The event is found by name, so its declaration must keep this exact name.
            bindingSet
                .Bind(this)
                .For("FilterTextTextInputLayoutEndIconClicked")
                .To(vm => vm.SearchViewModel.HideFilterCommand);
        }
        /// <summary>
        /// Each of these properties calls FindViewById on every access; no view reference is
        /// cached.
        /// </summary>
        private AndroidX.AppCompat.Widget.AppCompatTextView NoStrategiesFoundTextView => FindViewById<AndroidX.AppCompat.Widget.AppCompatTextView>(Resource.Id.NoStrategiesFoundTextView);
        private DecoratedRecyclerView StrategyProvidersListView => FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersListView);
        private DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersCardsView);
        private TextInputEditText FilterTextInputEditText => FindViewById<TextInputEditText>(Resource.Id.FilterTextInputEditText);
        private TextInputLayout FilterTextTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.FilterTextTextInputLayout);
        private FrameLayout SearchPanelView => FindViewById<FrameLayout>(Resource.Id.SearchPanelView);
        private Main.SmallProgressBar SmallProgressBar => FindViewById<Main.SmallProgressBar>(Resource.Id.SmallProgressBar);
    }
}
