/*
 * Displays one closed-position card in a recycler list of blotter items, inflating its content
 * from a view stub. OnUpdatePreview writes the title and time by plain assignment, Localize fills
 * the caption labels from localized strings, and CreateBindings ties the value views, icons and
 * action button to the view model. EnvironmentType alone drives the icon, account badge background
 * and main image through separate converters. Each view property looks its view up again on every
 * access instead of caching it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PositionClosedItemViewHolder : RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>
    {
        /// <summary>
        /// Stub layout resource id handed to the base class for this item type.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231299;

        public PositionClosedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Plain assignment shows the values current at call time and does not follow later
        /// changes; CreateBindings binds the same two properties for live updates.
        /// </summary>
        protected override void OnUpdatePreview(IPositionClosedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // The base localization runs first, then the labels specific to this card are set.
            base.Localize();

            // Only the caption views get fixed text here; their paired Value views are filled by
            // bindings in CreateBindings.
            DirectionTextView.Text = MobileStrings.Direction;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            TakeProfitTextView.Text = MobileStrings.TakeProfit;
            StopLossTextView.Text = MobileStrings.StopLoss;
            PositionIdTextView.Text = MobileStrings.PositionID;
            NetProfitTextView.Text = MobileStrings.BacktestingView_NetProfit;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionClosedItemViewModel>,
            IPositionClosedItemViewModel> bindingSet)
        {
            // The base bindings are kept and these are added on top of them.
            base.CreateBindings(bindingSet);

            // The same EnvironmentType value feeds this binding and the ones at 52 and 53, each
            // through its own converter, so one property change restyles the icon, the account
            // badge and the main image together.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPositionClosedImageIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionValueTextView, vm => vm.DirectionText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            bindingSet.BindText(TakeProfitValueTextView, vm => vm.TakeProfit);
            bindingSet.BindText(StopLossValueTextView, vm => vm.StopLoss);
            // PositionId is a long, so a converter turns it into a string before it reaches the
            // TextView.
            bindingSet.BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance);
            bindingSet.BindText(ActionButton, vm => vm.ActionText);
            // ActionCommand controls both the click handler and whether the button is enabled.
            bindingSet.BindClickAndEnability(ActionButton, vm => vm.ActionCommand);
            // Colour follows the sign of the raw NetProfit while the text comes from
            // NetProfitWithDepositCurrency. This converter is built with the target view, so a new
            // one is created for each binding set instead of a shared instance.
            bindingSet.BindTextColor(NetProfitValueTextView, vm => vm.NetProfit, new ValueSignToColorConverter(NetProfitValueTextView));
            bindingSet.BindText(NetProfitValueTextView, vm => vm.NetProfitWithDepositCurrency);
        }

        /// <summary>
        /// These properties call FindViewById each time they are read, so every use searches the
        /// view hierarchy again.
        /// </summary>
        private ImageView IconView => this.FindViewById<ImageView>(2131231296);
        private TextView TitleTextView => FindTextViewById(2131231298);
        private TextView TimeTextView => FindTextViewById(2131231297);
        private TextView AccountTextView => FindTextViewById(2131231295);
        private ImageView MainImageView => this.FindViewById<ImageView>(2131231304);
        private TextView MainMessageTextView => FindTextViewById(2131231305);
        private TextView DirectionTextView => FindTextViewById(2131231301);
        private TextView DirectionValueTextView => FindTextViewById(2131231302);
        private TextView SymbolTextView => FindTextViewById(2131231315);
        private TextView SymbolValueTextView => FindTextViewById(2131231316);
        private TextView QuantityTextView => FindTextViewById(2131231310);
        private TextView QuantityValueTextView => FindTextViewById(2131231311);
        private TextView TakeProfitTextView => FindTextViewById(2131231317);
        private TextView TakeProfitValueTextView => FindTextViewById(2131231318);
        private TextView StopLossTextView => FindTextViewById(2131231313);
        private TextView StopLossValueTextView => FindTextViewById(2131231314);
        private TextView PositionIdTextView => FindTextViewById(2131231308);
        private TextView PositionIdValueTextView => FindTextViewById(2131231309);
        private TextView NetProfitTextView => FindTextViewById(2131231306);
        private TextView NetProfitValueTextView => FindTextViewById(2131231307);
        private Button ActionButton => this.FindViewById<Button>(2131231300);

        /// <summary>
        /// Narrows the generic lookup to TextView for the many label properties above.
        /// </summary>
        private TextView FindTextViewById(int id) => this.FindViewById<TextView>(id);
    }
}
