/*
 * Row for one affected symbol, showing its name and description and running
 * ShowSymbolOverviewCommand when the row is tapped. The rows are built by the creator that
 * AffectedSymbolListView registers.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolViewHolder : BaseRecyclerViewHolder<AffectedSymbolItemViewModel>
    {
        public AffectedSymbolViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View? view, BindingDescriptionSet<BaseRecyclerViewHolder<AffectedSymbolItemViewModel>, AffectedSymbolItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The whole row view, not only its text, is the click target. Its enabled state
            // follows whether the command can run.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindClickAndEnability(ItemView, vm => vm.ShowSymbolOverviewCommand);
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);
    }
}
