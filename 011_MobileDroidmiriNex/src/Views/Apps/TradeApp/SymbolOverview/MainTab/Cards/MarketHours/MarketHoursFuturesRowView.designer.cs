using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    [Register("ctrader.MarketHoursFuturesRowView")]
    public sealed class MarketHoursFuturesRowView : BindableView<MarketHoursFuturesRowView, ISymbolFuturesSettingsValueViewModel>
    {
        public MarketHoursFuturesRowView(Android.Content.Context context, Android.Util.IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_symbol_info_futures_row;

        protected override void CreateBindings(BindingDescriptionSet<MarketHoursFuturesRowView, ISymbolFuturesSettingsValueViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(ValueTextView, vm => vm.Value)
                ;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_label);

        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.value_label);
    }
}
