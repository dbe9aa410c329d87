/*
 * Shows balance, equity, net profit and gross profit as USD amounts on one page of the balance
 * line. CreateBindings sends four view-model strings to the value text views and colours the two
 * profit values by their sign. Localize fills each header with a localized caption followed by a
 * second line reading (USD). Each view accessor looks up its TextView by id every time it is used.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;
using System;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    /// <summary>
    /// Android.Runtime.Register fixes the Java class name, so layout XML must refer to this view as
    /// mirinex.BalanceInUsdPageView; renaming the C# class alone does not change it.
    /// </summary>
    [Android.Runtime.Register("mirinex.BalanceInUsdPageView")]
    public class BalanceInUsdPageView : BindableConstraintView<BalanceInUsdPageView, IBalanceInUsdPageViewModel>
    {
        public BalanceInUsdPageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Names the layout resource for this page; the accessors below look up the Resource.Id
        /// values in the view tree, so every one of those ids must exist in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.layout_BalanceInUsdPageView;

        protected override void CreateBindings(BindingDescriptionSet<BalanceInUsdPageView, IBalanceInUsdPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(BalanceValue, vm => vm.Balance)
                .BindText(EquityValue, vm => vm.Equity)
                .BindText(NetProfitValueTextView, vm => vm.NetProfit)
                .BindTextColor(NetProfitValueTextView, vm => vm.NetProfitSign, new ProfitSignToColorConverter(this))
                .BindText(GrossProfitValueTextView, vm => vm.GrossProfit)
                .BindTextColor(GrossProfitValueTextView, vm => vm.GrossProfitSign, new ProfitSignToColorConverter(this));
        }

        protected override void Localize()
        {
            // Each header has two lines, for example the localized "Balance", a newline, then
            // "(USD)". The currency is a fixed literal and is not read from the account.
            BalanceHeader.Text = $"{LocalizedStrings.MobileStrings.Balance}{Environment.NewLine}({"USD"})";
            EquityHeader.Text = $"{LocalizedStrings.MobileStrings.Equity}{Environment.NewLine}({"USD"})";
            NetProfitHeader.Text = $"{LocalizedStrings.MobileStrings.BalanceLine_NetPL}{Environment.NewLine}({"USD"})";
            // The provider is resolved from RootResolver on each Localize call. The gross profit
            // caption is the only header here not read from MobileStrings.
            IBrokerSpecificStringsProvider brokerStrings = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            GrossProfitHeader.Text = $"{brokerStrings.BalanceLine_GrossPnL}{Environment.NewLine}({"USD"})";
        }

        TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.NetProfitValueTextView);

        TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.GrossProfitValueTextView);

        TextView BalanceValue => FindViewById<TextView>(Resource.Id.BalanceValue);

        TextView EquityValue => FindViewById<TextView>(Resource.Id.EquityValue);

        TextView BalanceHeader => FindViewById<TextView>(Resource.Id.BalanceHeader);

        TextView EquityHeader => FindViewById<TextView>(Resource.Id.EquityHeader);

        TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.NetProfitHeader);

        TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.GrossProfitHeader);

    }
}
