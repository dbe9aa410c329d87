/*
 * Row holder for a filled market order, whose detail views sit inside a ViewStub that the base
 * class finds through ViewStubResourceId. OnUpdatePreview writes the title and time straight from
 * the view model. CreateBindings binds the whole card: the icon, the account badge and the main
 * image chosen by EnvironmentType; the message, direction, symbol, quantity and position id texts;
 * and the show-position button. Localize sets only the fixed label texts; all values come from
 * bindings. Views are found by numeric ids written in the code, and these must equal the ids in
 * the layout the stub holds.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    /// <summary>
    /// Row for a filled market order: the executed-order card (the pending order's views) with the
    /// side and the position it opened.
    /// </summary>
    public class MarketOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>
    {
        /// <summary>
        /// The base class uses this id to find the stub that holds the card's views.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231281;

        public MarketOrderFilledItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Title and time are written directly here and are also bound in CreateBindings, so both
        /// paths show the same text.
        /// </summary>
        protected override void OnUpdatePreview(IMarketOrderFilledItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        /// <summary>
        /// Only the fixed captions are set here; each value beside a caption comes from a binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            PositionIdTextView.Text = MobileStrings.PositionID;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IMarketOrderFilledItemViewModel>, IMarketOrderFilledItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The single EnvironmentType property drives three views, the icon background, the
            // account background and the main image, each through its own converter.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToBlotterMarketOrderImageIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // PositionId is a long, so it goes through a converter to become the displayed string.
            bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance);
            // All three button bindings read PositionActionViewModel: IsVisible shows or hides the
            // button, and the button is enabled only when its Command can run.
            bindingSet.BindVisibility(ShowPositionButton, vm => vm.PositionActionViewModel.IsVisible)
                .BindText(ShowPositionButton, vm => vm.PositionActionViewModel.Text)
                .BindClickAndEnability(ShowPositionButton, vm => vm.PositionActionViewModel.Command);
        }

        /// <summary>
        /// Each property performs a fresh lookup on every access.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231278);
        private TextView TitleTextView => FindTextViewById(2131231280);
        private TextView TimeTextView => FindTextViewById(2131231279);
        private TextView AccountTextView => FindTextViewById(2131231277);
        private ImageView MainImageView => FindViewById<ImageView>(2131231292);
        private TextView MainMessageTextView => FindTextViewById(2131231285);
        private TextView DirectionTextView => FindTextViewById(2131231282);
        private TextView DirectionValueTextView => FindTextViewById(2131231283);
        private TextView SymbolTextView => FindTextViewById(2131231293);
        private TextView SymbolValueTextView => FindTextViewById(2131231294);
        private TextView QuantityTextView => FindTextViewById(2131231288);
        private TextView QuantityValueTextView => FindTextViewById(2131231289);
        private TextView PositionIdTextView => FindTextViewById(2131231286);
        private TextView PositionIdValueTextView => FindTextViewById(2131231287);
        private Button ShowPositionButton => FindViewById<Button>(2131231290);

        /// <summary>
        /// Shorthand used by the text-view properties above.
        /// </summary>
        private TextView FindTextViewById(int id) => FindViewById<TextView>(id);
    }
}
