/*
 * Bindable color swatch that inflates its own layout at low inflate priority and binds to an
 * IColorViewModel. A tap on the icon runs SelectCommand. BooleanAndArgbCombiner merges IsSelected
 * and Argb into one value, so a change to either rebuilds the icon's ring background.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSheetSelectableColorView : BindableView<DrawingSheetSelectableColorView, IColorViewModel>
    {
        public DrawingSheetSelectableColorView(Context context, IAttributeSet? attributeSet = null)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Low;

        protected override int LayoutId => Resource.Layout.drawing_sheet_selectable_color_item;

        protected override void CreateBindings(BindingDescriptionSet<DrawingSheetSelectableColorView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClick(ColorIconView, vm => vm.SelectCommand)
                      .BindOneWayCombining(ColorIconView,
                                           (v, tuple) => { v.Background = ColorRingDrawableFactory.CreateColorRingDrawable(tuple!.Item2.ToAndroidColor(), tuple.Item1); },
                                            BooleanAndArgbCombiner.Instance,
                                           vm => vm.IsSelected,
                                           vm => vm.Argb);
        }

        [Register("DoNotMoveRegion")]
        public bool DoNotMoveRegion => true;

        /// <summary>
        /// Nullable lookup, done again on each access.
        /// </summary>
        private View? ColorIconView => FindViewById<View>(Resource.Id.colorIcon);
    }
}
