/*
 * Binds the balance, equity, net profit, gross profit and credit strings from the view model to
 * text views, and colours each profit value by its sign. Credit and gross profit share one slot.
 * Two ConstraintLayout groups are bound to the same IsCreditVisible flag through converters of
 * opposite sense, so one group is shown while the other is hidden. Localize sets plain single-line
 * headers and takes the gross profit caption from a broker-specific provider.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Android.Runtime.Register("mirinex.BalancePageView")]
    public class BalancePageView : BindableConstraintView<BalancePageView, IBalancePageViewModel>
    {
        public BalancePageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_BalancePageView;

        protected override void CreateBindings(BindingDescriptionSet<BalancePageView, IBalancePageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(BalanceValue, vm => vm.Balance)
                .BindText(EquityValue, vm => vm.Equity)
                .BindText(NetProfitValueTextView, vm => vm.NetProfit)
                .BindTextColor(NetProfitValueTextView, vm => vm.NetProfitSign, new ProfitSignToColorConverter(NetProfitValueTextView))
                .BindText(GrossProfitValueTextView, vm => vm.GrossProfit)
                .BindTextColor(GrossProfitValueTextView, vm => vm.GrossProfitSign, new ProfitSignToColorConverter(GrossProfitValueTextView))
                .BindText(CreditValueTextView, vm => vm.CreditPageElementViewModelForAndroid.Credit)
                .BindProperty(
                    CreditGroup, 
                    v => v.Visibility, 
                    vm => vm.CreditPageElementViewModelForAndroid.IsCreditVisible,
                    TrueToVisibleFalseToInvisibleConverter.Instance)
                .BindProperty(
                    GrossProfitGroup,
                    v => v.Visibility,
                    vm => vm.CreditPageElementViewModelForAndroid.IsCreditVisible,
                    TrueToInvisibleFalseToVisibleConverter.Instance);
        }

        protected override void Localize()
        {
            // These headers are single-line captions without the (USD) suffix that the USD page
            // adds.
            BalanceHeader.Text = LocalizedStrings.MobileStrings.Balance;
            EquityHeader.Text = LocalizedStrings.MobileStrings.Equity;
            NetProfitHeader.Text = LocalizedStrings.MobileStrings.BalanceLine_NetPL;
            CreditHeader.Text = LocalizedStrings.MobileStrings.Credit;
            // Resolved from RootResolver on each Localize call; the gross profit caption is the
            // only header not read from MobileStrings.
            IBrokerSpecificStringsProvider brokerStrings = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            GrossProfitHeader.Text = brokerStrings.BalanceLine_GrossPnL;
        }

        TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.NetProfitValueTextView);

        TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.GrossProfitValueTextView);

        TextView CreditValueTextView => FindViewById<TextView>(Resource.Id.CreditValueTextView);

        TextView BalanceValue => FindViewById<TextView>(Resource.Id.BalanceValue);

        TextView EquityValue => FindViewById<TextView>(Resource.Id.EquityValue);

        TextView BalanceHeader => FindViewById<TextView>(Resource.Id.BalanceHeader);

        TextView EquityHeader => FindViewById<TextView>(Resource.Id.EquityHeader);

        TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.NetProfitHeader);

        TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.GrossProfitHeader);

        TextView CreditHeader => FindViewById<TextView>(Resource.Id.CreditHeader);

        /// <summary>
        /// Group is a ConstraintLayout helper, and setting its Visibility applies that visibility
        /// to every view it references.
        /// </summary>
        Group GrossProfitGroup => FindViewById<Group>(Resource.Id.GrossProfitGroup);

        Group CreditGroup => FindViewById<Group>(Resource.Id.CreditGroup);

    }
}
