/*
 * View holder for one symbol row, used in both the symbol tree and the flat search results. It
 * shows the symbol's name and description, and a checkbox bound to whether the symbol is included.
 * It also has two separate tap areas. One toggles inclusion through the nested
 * IncludableSymbolViewModel, and the other runs SelectCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;


namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(SymbolNameTextView, vm => vm.Name, BindingMode.OneWay);
            bindingSet.BindText(SymbolDescriptionTextView, vm => vm.Description, BindingMode.OneWay);
            // The checked state and the toggle command both go through IncludableSymbolViewModel,
            // so that object must be set on every light symbol view model.
            bindingSet.BindChecked(AddSymbolToCurrentWatchListCheckBox, vm => vm.IncludableSymbolViewModel.IsIncluded);
            // The toggle is bound to a separate clickable area rather than to the checkbox, so the
            // checkbox's state comes only from IsIncluded.
            bindingSet.BindClickAndEnability(CheckBoxClickArea, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand);
            bindingSet.BindClickAndEnability(NavigateToSymbolClickArea, vm => vm.SelectCommand);
        }

        /// <summary>
        /// These properties look up their view on each access rather than caching it.
        /// </summary>
        View NavigateToSymbolClickArea => FindViewById<View>(Resource.Id.imageView_navigate_to_symbol);

        View CheckBoxClickArea => FindViewById<View>(Resource.Id.clickable_area);

        TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.textView_find_and_add_tree_symbol_name);

        TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.textView_find_and_add_tree_symbol_description);

        CheckBox AddSymbolToCurrentWatchListCheckBox => FindViewById<CheckBox>(Resource.Id.checkbox_find_and_add_tree_symbol_online);
    }
}
