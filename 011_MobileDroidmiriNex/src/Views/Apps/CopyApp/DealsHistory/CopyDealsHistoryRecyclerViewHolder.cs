/*
 * Binds one ICopyDealViewModel to a row of the copy deals history list. The side becomes an image,
 * and the symbol, size and net P/L become text. The net P/L also sets the text colour, and a click
 * anywhere on the row runs the view model's ShowDetailsCommand. The opening and closing time cells
 * are bound only when the layout contains them.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory
{
    public class CopyDealsHistoryRecyclerViewHolder : BaseRecyclerViewHolder<ICopyDealViewModel>
    {
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbol_name_text_view);
        private ImageView TradeSideImageView => FindViewById<ImageView>(Resource.Id.trade_side_image_view);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.size_text_view);
        private TextView NetPlTextView => FindViewById<TextView>(Resource.Id.net_pl_text_view);
        private TextView OpeningTimeTextView => FindViewById<TextView>(Resource.Id.opening_time_text_view);
        private TextView ClosingTimeTextView => FindViewById<TextView>(Resource.Id.closing_time_text_view);
        
        public CopyDealsHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ICopyDealViewModel>, ICopyDealViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // TradeSideToImageIdConverter turns the side into a drawable resource id, which this
            // binding sets on the image view.
            bindingSet
                .BindImageResourceFromId(TradeSideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance);

            bindingSet
                .BindText(SymbolNameTextView, vm => vm.SymbolName)
                .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                .BindText(NetPlTextView, vm => vm.NetPL, DecimalToStringConverter.Instance)
                .BindTextColor(NetPlTextView, vm => vm.NetPL, new ValueSignToColorConverter(NetPlTextView))
                .BindClick(view, model => model.ShowDetailsCommand);

            // Both time bindings go through NullableDateTimeToStringConverter and are skipped when
            // the layout lacks the view, matching the null checks in the header holder.
            if (OpeningTimeTextView != null)
            {
                bindingSet.BindText(OpeningTimeTextView, vm => vm.OpeningTime.Value, NullableDateTimeToStringConverter.Instance);
            }

            if (ClosingTimeTextView != null)
            {
                bindingSet.BindText(ClosingTimeTextView, vm => vm.ClosingTime.Value, NullableDateTimeToStringConverter.Instance);
            }
        }
    }
}
