/*
 * Binds one indicator view model to a row of the filtered list. The name text follows Name, and a
 * tap anywhere on the row runs SelectCommand, with the row's enabled state following the command.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    /// <summary>
    /// Row of the filtered indicator list: the indicator's name; a tap adds the indicator.
    /// </summary>
    public class AddIndicatorFilteredItemViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModelBase>
    {
        public AddIndicatorFilteredItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Looked up again on every access.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.indicatorNameTextView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModelBase>, IIndicatorItemViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The click goes on ItemView, the whole row, so the tap target is not limited to the
            // text.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindClickAndEnability(ItemView, vm => vm.SelectCommand);
        }
    }
}
