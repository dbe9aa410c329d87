/*
 * Shows a source parameter as a drop-down of plain strings. Its hint comes from the friendly name,
 * its items from Sources, and its selection from Value.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public sealed class SourceParameterRecyclerViewHolder : BaseRecyclerViewHolder<SourceParameterViewModel>
    {
        public SourceParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<SourceParameterViewModel>, SourceParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The items are already strings, so the row factory uses an identity selector and
            // passes null where the moving-average holder passes a converter. The selected text is
            // produced with ToString.
            TextInputLayoutDropDown.Setup(
                (h, context, p, id) => PlainTextSpinnerItemView<string, string>.CreateAndInitialize(h, context, p, id, s => s, null), 
                s => s.ToString());

            // Same binding chain as the moving-average holder: a one-way hint, then items and
            // selection bound together.
            bindingSet.BindOneWay(TextInputLayoutDropDown, (v, value) => v.SetHint(value), vm => vm.FriendlyName)
                .BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.Sources, vm => vm.Value);
        }

        public bool DoNotMoveRegion => false;
        /// <summary>
        /// Same id as the moving-average holder, since both share one item layout.
        /// </summary>
        private TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.textInputLayoutDropDown);
    }
}
