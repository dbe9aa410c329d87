/*
 * Full-screen fragment for choosing an indicator to add. Its layout holds two lists: an expandable
 * tree of grouped indicators and a flat list of filtered results. Each list's visibility is bound
 * to its own view model flag. A text input is bound to FilterText, and when the layout is created
 * the input takes focus and opens the keyboard.
 */
using Android.Views;
using Google.Android.Material.TextField;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;


namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    public class AddIndicatorView : BaseFullScreenFragment<IAddIndicatorViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_add_indicator;


        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseFragment<IAddIndicatorViewModel>, IAddIndicatorViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindVisibility(TreeRecyclerView, vm => vm.IsGroupedListVisible);
            // The tree mixes group rows and indicator rows, so it needs the template selector. The
            // filtered list below has one row kind and takes a single holder creator instead.
            TreeRecyclerView.SetItemTemplateSelector(new AddIndicatorTreeItemTemplateSelector());
            bindingSet.BindExpandableItemsSource(TreeRecyclerView, vm => vm.GroupedIndicators);

            // Kept in a local because the property runs FindViewById on every access, and it is
            // used three times below.
            var filteredRecyclerView = FilteredRecyclerView;
            filteredRecyclerView.SetViewHolderCreator((itemView, context) => new AddIndicatorFilteredItemViewHolder(itemView, context));
            bindingSet.BindItemsSource(filteredRecyclerView, vm => vm.FilteredIndicators);
            bindingSet.BindVisibility(filteredRecyclerView, vm => vm.IsFilteredListVisible);

            bindingSet.BindTextInputLayout(TextInputLayout, vm => vm.FilterText);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The null-conditional call skips focusing when the edit text is not found in the
            // layout.
            TextInputEditText?.SetFocusAndShowKeyboard();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The hint is set in code from MobileStrings during localization rather than taken
            // from the layout.
            TextInputLayout.Hint = MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
        }
        
        /// <summary>
        /// Each of these properties searches View on every read, so they only work once the
        /// fragment's view exists. In this class they are read from CreateBindings, OnLayoutCreated
        /// and Localize.
        /// </summary>
        private DecoratedRecyclerView FilteredRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.filteredIndicatorsRecyclerView);
        private DecoratedExpandableRecyclerView TreeRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.treeIndicatorsRecyclerView);
        private TextInputLayout TextInputLayout => View.FindViewById<TextInputLayout>(Resource.Id.indicatorFilterTextInputLayout);
        private TextInputEditText TextInputEditText => View.FindViewById<TextInputEditText>(Resource.Id.indicatorFilterTextInputEditText);
    }
}
