/*
 * Row holder for one selectable symbol in the symbol list, binding a checkbox and a label to that
 * row's view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class SymbolRecyclerViewHolder : BaseRecyclerViewHolder<ISelectableSymbolViewModel>
    {
        public SymbolRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        { }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ISelectableSymbolViewModel>, ISelectableSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Two-way: ticking the box writes IsSelected back to the view model, and changes to
            // IsSelected made in the view model update the box.
            bindingSet.BindChecked(SymbolCheckBox, model => model.IsSelected, Core.Binding.Bindings.BindingMode.TwoWay);
            // The label is tappable too, running ToggleSelectedCommand, so the row can be toggled
            // without hitting the checkbox itself.
            bindingSet.BindClickAndEnability(SymbolNameWithPositionsCountTextView, model => model.ToggleSelectedCommand).BindText(SymbolNameWithPositionsCountTextView, model => model.SymbolNameWithPositionsCount);
        }

        private CheckBox SymbolCheckBox => FindViewById<CheckBox>(Resource.Id.symbol_checkbox);
        private TextView SymbolNameWithPositionsCountTextView => FindViewById<TextView>(Resource.Id.symbol_name_with_positions_count_view);
    }
}
