/*
 * Shows one rejected order in a RecyclerView row whose content comes from a view stub, with the
 * order type, symbol, quantity, order id and reject reason. Every child view is found by numeric
 * id each time it is read. Localize fills the fixed captions with MobileStrings text.
 * CreateBindings links the value views, the account badge and the details button to an
 * IOrderRejectedItemViewModel. OnUpdatePreview writes only the title and time straight from a view
 * model, with no binding.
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
    public class OrderRejectedItemViewHolder : RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>
    {
        /// <summary>
        /// Gives the base class the id of the view stub for this row; it must match the layout that
        /// holds every id looked up below.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231261;


        public OrderRejectedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {

        }

        /// <summary>
        /// Each view accessor calls FindViewById again on every read instead of caching the view,
        /// so each id must resolve in whatever layout the holder is showing at that moment.
        /// </summary>
        private TextView TitleTextView => FindTextViewById(2131231260);

        /// <summary>
        /// Assigns title and time once from the given view model without creating bindings, so
        /// later changes to that view model do not reach these two views through this method.
        /// </summary>
        protected override void OnUpdatePreview(IOrderRejectedItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        private TextView TimeTextView => FindTextViewById(2131231259);

        private TextView AccountTextView => FindTextViewById(2131231257);

        private TextView MainMessageTextView => FindTextViewById(2131231263);

        private TextView OrderTypeTextView => FindTextViewById(2131231266);

        private TextView OrderTypeValueTextView => FindTextViewById(2131231267);

        private TextView SymbolTextView => FindTextViewById(2131231275);

        private TextView SymbolValueTextView => FindTextViewById(2131231276);

        private TextView QuantityTextView => FindTextViewById(2131231268);

        private TextView QuantityValueTextView => FindTextViewById(2131231269);

        private TextView OrderIdTextView => FindTextViewById(2131231264);

        private TextView OrderIdValueTextView => FindTextViewById(2131231265);

        private TextView RejectReasonTextView => FindTextViewById(2131231270);

        private TextView RejectReasonValueTextView => FindTextViewById(2131231271);

        private Button ShowDetailsButton => FindViewById<Button>(2131231272);


        /// <summary>
        /// Only the caption labels are set here; each caption's value view gets its text from a
        /// binding in CreateBindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            OrderTypeTextView.Text = MobileStrings.OrderType;
            SymbolTextView.Text = MobileStrings.Symbol;
            QuantityTextView.Text = MobileStrings.Quantity;
            OrderIdTextView.Text = MobileStrings.OrderId;
            RejectReasonTextView.Text = MobileStrings.RejectReason;
        }

        /// <summary>
        /// The base bindings are registered first, then each value view is bound to one view model
        /// property.
        /// </summary>
        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IOrderRejectedItemViewModel>, IOrderRejectedItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(AccountTextView, vm => vm.AccountText);
            // The account badge carries two bindings on one view: its text comes from AccountText,
            // and its background comes from EnvironmentType after a converter maps that value to a
            // background.
            bindingSet.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance);
            bindingSet.BindText(MainMessageTextView, vm => vm.MainMessageText);
            bindingSet.BindText(OrderTypeValueTextView, vm => vm.OrderTypeString);
            bindingSet.BindText(SymbolValueTextView, vm => vm.SymbolName);
            bindingSet.BindText(QuantityValueTextView, vm => vm.QuantityValueText);
            // OrderId goes through LongToStringConverter, so the TextView gets a string and never
            // the raw value.
            bindingSet.BindText(OrderIdValueTextView, vm => vm.OrderId, LongToStringConverter.Instance);
            bindingSet.BindText(RejectReasonValueTextView, vm => vm.RejectReasonText);
            bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
            // One call binds both the button's click and its enabled state to ShowDetailsCommand.
            bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);

        }

        /// <summary>
        /// Shorthand for FindViewById typed as TextView, used by all label and value accessors.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}
