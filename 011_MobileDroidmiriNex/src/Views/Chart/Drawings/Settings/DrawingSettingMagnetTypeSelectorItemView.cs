/*
 * Shows a drop-down row for choosing the magnet type of a drawing. CreateBindings first configures
 * the drop-down with an item factory that builds a plain text row for each MagnetType. It also
 * supplies a function for the text of the closed field, and both use MagnetTypeToStringConverter.
 * It then binds MagnetTypes as the items and CurrentMagnetType as the selection, and Localize sets
 * the field's hint.
 */
using Android.Views;
using Common.Domain.Drawings.Magnet;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingMagnetTypeSelectorItemView : BaseRecyclerViewHolder<MagnetTypeSelectorParameterViewModel>
    {
        private TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.DrawingParametersMagnetTypeSelectorViewHolder_drop_down);

        public DrawingSettingMagnetTypeSelectorItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Constant false; this row sets no behavior through it.
        /// </summary>
        public bool DoNotMoveRegion => false;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<MagnetTypeSelectorParameterViewModel>, MagnetTypeSelectorParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            TextInputLayoutDropDown.Setup((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<MagnetType, MagnetType>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s,
                    MagnetTypeToStringConverter.Instance);
            }, s => MagnetTypeToStringConverter.Instance.Convert(s, null).ToString());
            bindingSet.BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.MagnetTypes, vm => vm.CurrentMagnetType);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            TextInputLayoutDropDown.SetHint(MobileStrings.Magnet);
        }
    }
}
