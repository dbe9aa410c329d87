/*
 * Binds one copy-trading position row to its view model: symbol, side icon, size, and net profit
 * with sign-based color. Where the layout has them, entry price and open time are bound too.
 * Tapping anywhere on the row runs the view model's details command. All bindings are declared in
 * CreateBindings after the base bindings.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Positions;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Positions
{
    public sealed class CIdPositionRecyclerViewHolder : BaseRecyclerViewHolder<ICIdPositionViewModel>
    {
        public CIdPositionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }
        
        /// <summary>
        /// Views are found by resource id on each access, and the side column here is an image,
        /// unlike the header's text column.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<AppCompatTextView>(2131231482);
        private ImageView TradeSideImageView => FindViewById<AppCompatImageView>(2131231483);
        private TextView SizeTextView => FindViewById<AppCompatTextView>(2131231481);
        private TextView ProfitTextView => FindViewById<AppCompatTextView>(2131231480);
        private TextView PriceTextView => FindViewById<AppCompatTextView>(2131231479);
        private TextView EntryTimeTextView => FindViewById<AppCompatTextView>(2131231478);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ICIdPositionViewModel>, ICIdPositionViewModel> set)
        {
            base.CreateBindings(view, set);

            set.BindText(SymbolNameTextView, vm => vm.SymbolName)
               .BindImageResourceFromId(TradeSideImageView, vm => vm.TradeSide, TradeSideToImageIdConverter.Instance)
               .BindText(SizeTextView, vm => vm.FormattedSize.Value)
               .BindText(ProfitTextView, vm => vm.Profit, DecimalToStringConverter.Instance)
               .BindTextColor(
                    ProfitTextView,
                    vm => vm.Profit,
                    new ValueSignToColorConverter(ProfitTextView)
               )
               .BindClick(view, model => model.ShowDetailsCommand);

            // Optional columns are bound one-way from the view model, and only when the layout
            // contains them.
            if (PriceTextView != null)
            {
                set.BindText(PriceTextView, vm => vm.EntryPrice, DecimalToStringConverter.Instance, null, null, BindingMode.OneWay);
            }

            if (EntryTimeTextView != null)
            {
                // Open time is shown as hours:minutes followed by day.month.year, through the
                // format string given to the converter.
                set.BindText(EntryTimeTextView, vm => vm.OpenDateTime, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}", null, BindingMode.OneWay);
            }
        }
    }
}
