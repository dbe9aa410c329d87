/*
 * Shows total bonus, active bonus, converted amount and ratio as header and value pairs on the
 * bonuses page of the balance line. CreateBindings sends four view-model strings to the value text
 * views, and Localize sets the four headers from MobileStrings. Unlike the other pages, it derives
 * from BindableView rather than BindableConstraintView.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.BonusesPageView")]
    public class BonusesPageView : BindableView<BonusesPageView, IBonusesPageViewModel>
    {
        public BonusesPageView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }
        protected override int LayoutId => Resource.Layout.layout_BonusesPageView;

        protected override void CreateBindings(BindingDescriptionSet<BonusesPageView, IBonusesPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // These are text-only bindings with no colour or visibility rules, so each value
            // appears exactly as the view model formats it.
            bindingSet
                .BindText(TotalBonusValue, vm => vm.TotalBonus)
                .BindText(ActiveBonusValue, vm => vm.ActiveBonus)
                .BindText(ConvertedValue, vm => vm.Converted)
                .BindText(RatioValue, vm => vm.Ratio);
        }

        protected override void Localize()
        {
            TotalBonusHeader.Text = LocalizedStrings.MobileStrings.TotalBonus;
            ActiveBonusHeader.Text = LocalizedStrings.MobileStrings.ActiveBonus;
            ConvertedHeader.Text = LocalizedStrings.MobileStrings.Converted;
            RatioHeader.Text = LocalizedStrings.MobileStrings.Ratio;
        }

        /// <summary>
        /// Each accessor calls FindViewById on every use, so nothing is cached, and an id missing
        /// from layout_BonusesPageView gives null.
        /// </summary>
        TextView TotalBonusHeader => FindViewById<TextView>(Resource.Id.TotalBonusHeader);

        TextView TotalBonusValue => FindViewById<TextView>(Resource.Id.TotalBonusValue);

        TextView ActiveBonusHeader => FindViewById<TextView>(Resource.Id.ActiveBonusHeader);

        TextView ActiveBonusValue => FindViewById<TextView>(Resource.Id.ActiveBonusValue);

        TextView ConvertedHeader => FindViewById<TextView>(Resource.Id.ConvertedHeader);

        TextView ConvertedValue => FindViewById<TextView>(Resource.Id.ConvertedValue);

        TextView RatioHeader => FindViewById<TextView>(Resource.Id.RatioHeader);

        TextView RatioValue => FindViewById<TextView>(Resource.Id.RatioValue);
    }
}
