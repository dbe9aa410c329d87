/*
 * Shows one filled pending order in a RecyclerView row whose content comes from a view stub, with
 * the direction and order type, symbol, quantity and order id. Views are looked up by numeric id
 * on every read. Localize writes the fixed captions. CreateBindings ties the value views, two
 * environment-driven images, the account badge and an optional action button to an
 * IPendingOrderFilledItemViewModel. OnUpdatePreview copies only the title and time directly,
 * without bindings. Three views take their look from EnvironmentType: the icon and account
 * backgrounds and the main image.
 */
using System.Linq.Expressions;
using Android.Graphics;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;
using Android.Views;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade
{
    public class PendingOrderFilledItemViewHolder : RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>
    {
        /// <summary>
        /// Gives the base class the id of this row's view stub; every id looked up below must exist
        /// in that layout.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231281;


        public PendingOrderFilledItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {

        }

        /// <summary>
        /// Like every accessor here, this repeats the FindViewById lookup on each read rather than
        /// keeping the view.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231278);

        private TextView TitleTextView => FindTextViewById(2131231280);

        /// <summary>
        /// Sets title and time straight from the passed view model, with no binding, so the row
        /// shows them without waiting for bindings to apply.
        /// </summary>
        protected override void OnUpdatePreview(IPendingOrderFilledItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        private TextView TimeTextView => FindTextViewById(2131231279);

        private TextView AccountTextView => FindTextViewById(2131231277);

        private ImageView MainImageView => FindViewById<ImageView>(2131231292);

        private TextView MainMessageTextView => FindTextViewById(2131231285);

        private TextView DirectionAndOrderTypeTextView => FindTextViewById(2131231282);

        private TextView DirectionAndOrderTypeValueTextView => FindTextViewById(2131231283);

        private TextView SymbolTextView => FindTextViewById(2131231293);

        private TextView SymbolValueTextView => FindTextViewById(2131231294);

        private TextView QuantityTextView => FindTextViewById(2131231288);

        private TextView QuantityValueTextView => FindTextViewById(2131231289);

        private TextView OrderIdTextView => FindTextViewById(2131231286);

        private TextView OrderIdValueTextView => FindTextViewById(2131231287);

        /// <summary>
        /// Declared as a Button despite its name; its visibility, caption and click all come from
        /// the nested PositionActionViewModel, not from properties of the item view model.
        /// </summary>
        private Button ShowDetailsTextView => FindViewById<Button>(2131231290);


        /// <summary>
        /// The direction-and-order-type caption gets the plain OrderType string, while its value
        /// view shows DirectionAndOrderTypeText from the binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            DirectionAndOrderTypeTextView.Text = MobileStrings.OrderType;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            OrderIdTextView.Text = MobileStrings.OrderId;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IPendingOrderFilledItemViewModel>, IPendingOrderFilledItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The icon's background is picked from EnvironmentType through a converter that maps
            // it to a card-type image.
            bindingSet.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToCardTypeImageIdConverter.Instance);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            // The main image also follows EnvironmentType, but it is set as an image resource, not
            // as a background like the icon and account badge.
            bindingSet.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToBlotterPendingOrderImageIdConverter.Instance);            
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(DirectionAndOrderTypeValueTextView, vm => vm.DirectionAndOrderTypeText);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // OrderId passes through LongToStringConverter so the TextView receives a string.
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId, LongToStringConverter.Instance);
            // These three bindings are chained on the value BindVisibility returns, and all read
            // through PositionActionViewModel: IsVisible shows or hides the button, Text sets its
            // caption, and Command handles its click and enabled state.
            bindingSet.BindVisibility(ShowDetailsTextView, vm => vm.PositionActionViewModel.IsVisible)
                    .BindText(ShowDetailsTextView, vm => vm.PositionActionViewModel.Text)
                    .BindClickAndEnability(ShowDetailsTextView, vm => vm.PositionActionViewModel.Command);

        }

        /// <summary>
        /// Shorthand for FindViewById typed as TextView, shared by the label and value accessors.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
