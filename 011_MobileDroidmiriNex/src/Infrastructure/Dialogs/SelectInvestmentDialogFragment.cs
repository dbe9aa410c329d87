/*
 * Shows a dialog that lists brokers from the view model in a recycler view, with one broker item
 * holder per row, and a cancel button. The cancel button and a touch outside the dialog both run
 * the same CancelCommand. The title and button text are set from localized strings in Localize.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public sealed class SelectInvestmentDialogFragment : BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>
	{
		private DecoratedRecyclerView BrokersList => FindViewById<DecoratedRecyclerView>(Resource.Id.brokersList);
		private TextView Title => FindViewById<TextView>(Resource.Id.topTextView);
		private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.cancelButton);

		protected override int LayoutId => Resource.Layout.select_instrument_dialog;

		protected override bool IsTouchOutsideCancelable => true;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>, ISelectInvestmentDialogFragmentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// Registers the factory that builds one
			// SelectInvestmentDialogFragmentBrokersListItemHolder for each row bound from Brokers.
			BrokersList.SetViewHolderCreator(
				(itemView, context) => new SelectInvestmentDialogFragmentBrokersListItemHolder(itemView, context));

			bindingSet
				.BindItemsSource(BrokersList, vm => vm.Brokers);
			bindingSet
				.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);

			// A touch outside the dialog goes to the same CancelCommand as the cancel button, so
			// both ways of leaving the dialog take one path through the view model.
			bindingSet
				.Bind(this)
				.For(v => v.TouchedOutside)
				.To(vm => vm.CancelCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			Title.Text = MobileStrings.SelectInvestment;
			CancelButton.Text = MobileStrings.Cancel;
		}
	}
}
