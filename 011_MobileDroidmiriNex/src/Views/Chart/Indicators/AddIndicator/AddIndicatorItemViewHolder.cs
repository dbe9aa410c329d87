/*
 * Binds one leaf indicator row in the add-indicator lists: the row shows the indicator name and
 * runs SelectCommand when tapped.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;


namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    public class AddIndicatorItemViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModelBase>
    {
        public AddIndicatorItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            
        }

        /// <summary>
        /// The text view is looked up with FindViewById on every read of this property rather than
        /// being cached.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.indicatorNameTextView); 
        
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModelBase>, IIndicatorItemViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // BindText returns the binding set, so the click binding chains onto it; the click
            // target is ItemView, which makes the whole row selectable.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindClickAndEnability(ItemView, vm => vm.SelectCommand);
        }
    }
}
