/*
 * Binds one row of the indicator sheet's list to its item view model: the name text, plus the
 * click and enabled state of the whole row, both tied to the item's select command.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Menu
{
    /// <summary>
    /// A recently used indicator in the chart's indicator sheet: its name; a tap puts it on the chart again.
    /// </summary>
    public class ChartIndicatorSheetItemViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModelBase>
    {
        public ChartIndicatorSheetItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Looked up again on each access; it is used only once, while the bindings are created.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.indicatorNameTextView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModelBase>, IIndicatorItemViewModelBase> bindingSet)
        {
            // The base class's bindings go into the same set first, and this row's bindings are
            // added after them.
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindClickAndEnability(ItemView, vm => vm.SelectCommand);
        }
    }
}
