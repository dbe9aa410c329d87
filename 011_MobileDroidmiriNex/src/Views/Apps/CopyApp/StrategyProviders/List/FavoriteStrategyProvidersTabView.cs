/*
 * A favorites tab that shows strategy providers as either a plain list or cards, with a search
 * panel, an empty-state message and a small progress bar. Prebind sets which list is visible
 * before binding. OnLayoutCreated attaches behaviors and the end-icon listener, and
 * OnLayoutDestroy disposes them and clears the listener. CreateBindings feeds one
 * StrategyProviders collection to both lists and maps search visibility to focus or keyboard
 * hiding. A tap on the filter field's end icon raises FilterTextTextInputLayoutEndIconClicked, and
 * a binding turns that event into SearchViewModel.HideFilterCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Behaviors;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public sealed class FavoriteStrategyProvidersTabView : TabFragment<IFavoriteStrategyProvidersTabViewModel>, View.IOnClickListener
    {
        /// <summary>
        /// This field is static, so every instance of this tab shares the service resolved the
        /// first time TopViewModelService is read.
        /// </summary>
        private static ITopViewModelService _topViewModelService;
        /// <summary>
        /// These three handles are set in OnLayoutCreated and disposed in OnLayoutDestroy, so the
        /// behaviors live exactly as long as the layout.
        /// </summary>
        private IDisposable _cardViewResetPositionOnItemsChangedBehavior;
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;
        private IDisposable _listViewResetPositionOnItemsChangedBehavior;

        /// <summary>
        /// This event is raised from OnClick when the filter's end icon is tapped. The binding at
        /// the end of CreateBindings routes it to HideFilterCommand.
        /// </summary>
        public event EventHandler FilterTextTextInputLayoutEndIconClicked;

        protected override int LayoutId => Resource.Layout.v10_favorite_strategy_providers_tab_page;

        private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(Resource.Id.noStrategiesFoundTextView);

        private Views.Controls.RecyclerView.DecoratedRecyclerView StrategyProvidersListView => FindViewById<Views.Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.strategyProvidersListView);

        private Views.Controls.RecyclerView.DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<Views.Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.strategyProvidersCardsView);

        private TextInputEditText FilterTextInputEditText => FindViewById<TextInputEditText>(Resource.Id.filter_text_EditText);

        private TextInputLayout FilterTextTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.filter_text_text_input_layout);

        private FrameLayout SearchPanelView =>
            FindViewById<FrameLayout>(Resource.Id.search_panel);

        private Views.Main.SmallProgressBar SmallProgressBar => FindViewById<Views.Main.SmallProgressBar>(Resource.Id.smallProgressBar);

        private static ITopViewModelService TopViewModelService
        {
            // The service is resolved lazily on first access and reused afterwards, with no
            // locking around the check.
            get { return _topViewModelService ?? (_topViewModelService = Resolver.Instance.Resolve<ITopViewModelService>()); }
        }

        public void OnClick(View v)
        {
            // The event is raised with a null argument, and the end-icon listener is the only
            // caller.
            FilterTextTextInputLayoutEndIconClicked.Raise(null);
        }

        public override BindMode Prebind(IFavoriteStrategyProvidersTabViewModel viewModel)
        {
            // Visibility is set straight from IsViewModeUseCard before base.Prebind. When the flag
            // is true, the cards show and the list hides; when it is false, the reverse. The
            // bindings in CreateBindings keep the same rule.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();
            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _listViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersListView);
            _cardViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersCardsView);
            // The lambda reads the DataContext type on each call instead of capturing it now, and
            // it yields null while no DataContext is set.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);

            // This fragment's OnClick handles the end-icon tap, and OnLayoutDestroy removes it
            // again.
            FilterTextTextInputLayout?.SetEndIconOnClickListener(this);
        }

        protected override void OnLayoutDestroy()
        {
            _listViewResetPositionOnItemsChangedBehavior?.Dispose();
            _cardViewResetPositionOnItemsChangedBehavior?.Dispose();
            _fixNoItemsTextViewOnKeyboardShownBehaviour?.Dispose();

            FilterTextTextInputLayout?.SetEndIconOnClickListener(null);

            // The base teardown runs last, after the behaviors are disposed and the listener is
            // cleared.
            base.OnLayoutDestroy();
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFavoriteStrategyProvidersTabViewModel>, IFavoriteStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            //
            // Adapter
            //

            StrategyProvidersListView
                .SetViewHolderCreator((itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            StrategyProvidersCardsView
                .SetViewHolderCreator((itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            // Both views bind the same StrategyProviders collection. IsViewModeUseCard decides
            // which one is visible, through inverted and normal visibility.
            bindingSet
                .BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);

            bindingSet
                .BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);

            bindingSet
                .BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);

            bindingSet
                .BindTextInputLayout(FilterTextTextInputLayout, vm => vm.SearchViewModel.SearchText)
                .BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible)
                .BindOneWay(this, RequestFocusOrHideKeyboard, vm => vm.SearchViewModel.IsSearchVisible);

            bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsLoading);

            // FilterTextTextInputLayoutEndIconClicked is bound by name to HideFilterCommand.
            bindingSet
                .Bind(this)
                .For(nameof(FilterTextTextInputLayoutEndIconClicked))
                .To(vm => vm.SearchViewModel.HideFilterCommand);
        }

        private static void RequestFocusOrHideKeyboard(FavoriteStrategyProvidersTabView self, bool isVisible)
        {
            // Nothing happens unless the current tab's view model on the UI thread is a
            // favorites-tab view model. The check is by type, not by instance.
            if (TopViewModelService.UIThreadCurrentTabViewModel is not IFavoriteStrategyProvidersTabViewModel)
            {
                return;
            }

            // The edit text may be missing or already released by Android; in either case the
            // keyboard is left as it is.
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

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only the empty-state text is localized here.
            NoStrategiesFoundTextView.Text = MobileStrings.TapOnTheStarIconToAddStrategyToFavorites;
        }
    }
}
