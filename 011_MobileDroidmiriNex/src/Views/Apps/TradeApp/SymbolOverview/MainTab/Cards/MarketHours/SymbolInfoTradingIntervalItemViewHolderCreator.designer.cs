using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    public sealed class SymbolInfoTradingIntervalItemViewHolderCreator : BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>
    {
        public SymbolInfoTradingIntervalItemViewHolderCreator(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(DayOfWeekFromTextView, model => model.DayOfWeekFrom, DayOfWeekConverter.Instance);
            bindingSet.BindText(TimeSpanFromTextView, model => model.TimeSpanFrom, StringFormatConverter.Instance, "{0:hh\\:mm\\:ss}");
            bindingSet.BindText(DayOfWeekToTextView, model => model.DayOfWeekTo, DayOfWeekConverter.Instance);
            bindingSet.BindText(TimeSpanToTextView, model => model.TimeSpanTo, StringFormatConverter.Instance, "{0:hh\\:mm\\:ss}");
            bindingSet.BindText(CommentTextView, model => model.Comment);

            BindTypefaceAndColor(bindingSet, DayOfWeekFromTextView);
            BindTypefaceAndColor(bindingSet, TimeSpanFromTextView);   
            BindTypefaceAndColor(bindingSet, DayOfWeekToTextView);
            BindTypefaceAndColor(bindingSet, TimeSpanToTextView);
            BindTypefaceAndColor(bindingSet, CommentTextView);
        }

        private static void BindTypefaceAndColor(BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolTradingIntervalViewModel>, ISymbolTradingIntervalViewModel> bindingSet, Android.Widget.TextView view)
        {
            bindingSet.BindProperty(view, v => v.Typeface, vm => vm.IsBoldFontInterval, BoolToBoldOrNormalTypefaceConverter.Instance);
            bindingSet.BindTextColor(view, vm => vm.IsIndicatedInterval, new BoolToIndicatedColorConverter(view));
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            DashTextView.Text = "-";
        }

        private TextView DayOfWeekFromTextView => FindViewById<TextView>(Resource.Id.day_of_week_from_label);

        private TextView TimeSpanFromTextView => FindViewById<TextView>(Resource.Id.time_span_from_label);

        private TextView DayOfWeekToTextView => FindViewById<TextView>(Resource.Id.day_of_week_to_label);

        private TextView TimeSpanToTextView => FindViewById<TextView>(Resource.Id.time_span_to_label);

        private TextView CommentTextView => FindViewById<TextView>(Resource.Id.comment_label);

        private TextView DashTextView => FindViewById<TextView>(Resource.Id.dash_label);
    }
}
