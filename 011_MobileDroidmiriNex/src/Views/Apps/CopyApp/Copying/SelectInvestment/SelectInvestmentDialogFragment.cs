/*
 * Shows a cancelable dialog that lists the view model's Brokers, with each row rendered by
 * SelectInvestmentDialogFragmentBrokersListItemHolder. Two ways out share one command: the cancel
 * button and a touch outside the dialog both run CancelCommand. Localize fills the title and
 * button texts from MobileStrings.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Android.Widget;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SelectInvestment
{
    [Preserve(AllMembers = true)]
    public sealed class SelectInvestmentDialogFragment : BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialogSelectInvestment;

        /// <summary>
        /// Set to true so outside touches can cancel the dialog; the TouchedOutside binding in
        /// CreateBindings routes those touches to CancelCommand.
        /// </summary>
        protected override bool IsTouchOutsideCancelable => true;

        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching the view.
        /// </summary>
        private DecoratedRecyclerView BrokersList => FindViewById<DecoratedRecyclerView>(Resource.Id.brokersList);
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private MaterialButton CancelButton => FindViewById<MaterialButton>(Resource.Id.cancelButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>, ISelectInvestmentDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The holder factory is registered before the items source is bound, so rows built for
            // Brokers use the broker item holder.
            BrokersList.SetViewHolderCreator((itemView, context) => new SelectInvestmentDialogFragmentBrokersListItemHolder(itemView, context));
            bindingSet.BindItemsSource(BrokersList, vm => vm.Brokers)
				.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);

            bindingSet.Bind(this).For(nameof(TouchedOutside))
	            .To((ISelectInvestmentDialogFragmentViewModel vm) => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            Title.Text = MobileStrings.SelectInvestment;
            CancelButton.Text = MobileStrings.Cancel;
        }
    }
}
