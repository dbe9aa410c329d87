/*
 * Shows the expiry date and time pickers of a pending order, with a duration label, all bound to
 * an IPendingOrderExpiryViewModel. CreateBindings wires each picker to its view-model value, its
 * formatted display text and its validation error, and hides the whole control when the view model
 * is not enabled. OnLayoutReady sets the picker modes once the layout exists, and Localize sets
 * their dialog titles and hints. Every child view is found through FindViewById on each access, so
 * these steps only work after the layout is inflated.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Core.Binding.Converters;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Validation;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("ctrader.PendingOrderExpiryControlLazyContent")]
    public sealed class PendingOrderExpiryControlLazyContent : BindableView<PendingOrderExpiryControlLazyContent, IPendingOrderExpiryViewModel>
    {
        public PendingOrderExpiryControlLazyContent(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        public override InflatePriority InflatePriority { get; } = InflatePriority.Medium;

        protected override int LayoutId => Resource.Layout.pending_order_expiry_control_lazy_content;

        protected override void CreateBindings(BindingDescriptionSet<PendingOrderExpiryControlLazyContent, IPendingOrderExpiryViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each picker gets three bindings to one view-model value: the value itself, the text
            // shown on the button, and the error read from the Errors entry keyed "Date" or
            // "Time".
            bindingSet
                .BindProperty(DateMaterialDateButton, c => c.Date, vm => vm.Date)
                .BindOneWay(DateMaterialDateButton, (v, value) => v.SetDateText("{0:dd/MM/yyyy}".Format(value)), vm => vm.Date)
                .BindOneWay(DateMaterialDateButton, (v, value) => v.Error = value, vm => vm.Errors["Date"])
                
                .BindProperty(TimeMaterialDateButton, c => c.TimeOfDay, vm => vm.Time)
                .BindOneWay(TimeMaterialDateButton, (v, value) => v.SetDateText("{0:hh\\:mm}".Format(value)), vm => vm.Time) 
                .BindOneWay(TimeMaterialDateButton, (v, value) => v.Error = value, vm => vm.Errors["Time"])                
                .BindText(DurationTextView,  vm => vm.Duration.Value, StringFormatConverter.Instance, MobileStrings.Duration_0)

                .BindVisibility(RootConstraintLayout, vm => vm.IsEnabled);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Modes are assigned here rather than in the constructor because the buttons only
            // exist once the layout has been inflated.
            DateMaterialDateButton.Mode = DateTimeSelectionKind.DateCalendar;
            TimeMaterialDateButton.Mode = DateTimeSelectionKind.Time;
        }

        protected override void Localize()
        {
            base.Localize();

            // The title is shown on the picker dialog, while the hint labels the field itself.
            DateMaterialDateButton.SetDialogTitle(MobileStrings.ExpiryDate);
            DateMaterialDateButton?.SetHint(MobileStrings.Date);

            TimeMaterialDateButton.SetDialogTitle(MobileStrings.ExpiryTime);
            TimeMaterialDateButton?.SetHint(MobileStrings.Time);
        }

        /// <summary>
        /// Each lookup runs FindViewById on every access with no caching, and returns null if the
        /// layout has not been inflated.
        /// </summary>
        private TextView DurationTextView => FindViewById<TextView>(Resource.Id.durationTextView);

        private MaterialDateButton DateMaterialDateButton => FindViewById<MaterialDateButton>(Resource.Id.dateMaterialDateButton);

        private MaterialDateButton TimeMaterialDateButton => FindViewById<MaterialDateButton>(Resource.Id.timeMaterialDateButton);

        private View RootConstraintLayout => FindViewById<View>(Resource.Id.rootConstraintLayout);
    }
}
