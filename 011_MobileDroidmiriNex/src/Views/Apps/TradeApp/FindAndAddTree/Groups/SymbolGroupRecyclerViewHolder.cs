/*
 * View holder for a collapsible group row in the symbol tree, used for both asset-class and
 * category rows. The title shows the group name, and its font family follows IsExpanded. The
 * checkbox mirrors IsExpanded as an expand indicator. A click anywhere on the row runs
 * ToggleIsExpandedCommand, and the row's enabled state follows that command.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups
{
    public class SymbolGroupRecyclerViewHolder : BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>
    {
        public SymbolGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>, ExpandableSymbolsGroupViewModelBase> bindingSet)
        {
            var titleTextView = view.FindViewById<TextView>(Resource.Id.textview_findandadd_tree_group_title);
            bindingSet.BindText(titleTextView, model => model.Name, BindingMode.OneWay);
            bindingSet.BindIsSelectedFontFamily(titleTextView, vm => vm.IsExpanded);

            var expandCFontView = view.FindViewById<CheckBox>(Resource.Id.checkbox_findandadd_tree_group_expand);
            bindingSet.BindChecked(expandCFontView, model => model.IsExpanded);

            // Binding the click to the root view instead of the checkbox makes the whole row the
            // tap target.
            bindingSet.BindClickAndEnability(view, model => model.ToggleIsExpandedCommand);
            base.CreateBindings(view, bindingSet);
        }
    }
}
