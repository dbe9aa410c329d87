/*
 * Shows a moving-average type parameter as a drop-down. Its hint comes from the parameter's
 * friendly name, its list from the available MovingAverageType values, and its selection from the
 * parameter's value.
 */
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Indicators.Internals;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public sealed class MovingAverageParameterRecyclerViewHolder : BaseRecyclerViewHolder<MovingAverageParameterViewModel>
    {
        public MovingAverageParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<MovingAverageParameterViewModel>, MovingAverageParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Setup receives a factory for each list row and a function that renders the selected
            // item as text. Both go through MovingAverageTypeToStringConverter, so the rows and
            // the selected text show the same wording. Setup runs before the bindings below are
            // declared.
            TextInputLayoutDropDown.Setup(
                (h, context, p, id) => PlainTextSpinnerItemView<MovingAverageType, MovingAverageType>.CreateAndInitialize(h, context, p, id, s => s, MovingAverageTypeToStringConverter.Instance), 
                s => MovingAverageTypeToStringConverter.Instance.Convert(s, null).ToString());

            // The hint binding is one-way. The items and selection bindings tie the drop-down's
            // list to MovingAverageTypes and its chosen entry to Value.
            bindingSet.BindOneWay(TextInputLayoutDropDown, (v, value) => v.SetHint(value), vm => vm.FriendlyName)
                .BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.MovingAverageTypes, vm => vm.Value);
        }

        public bool DoNotMoveRegion => false;
        /// <summary>
        /// The id is shared with the source parameter holder because both inflate the same layout.
        /// </summary>
        private TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.textInputLayoutDropDown);
    }
}
