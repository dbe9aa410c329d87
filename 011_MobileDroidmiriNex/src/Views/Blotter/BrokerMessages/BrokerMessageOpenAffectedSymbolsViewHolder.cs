/*
 * Binds a broker news list item without an image. It shows title, time and summary text, wires the
 * whole row to ShowDetailsCommand, and ties a separate button to ShowAffectedSymbolsCommand.
 * Localize sets that button's caption from MobileStrings rather than leaving the layout's text.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
	public class BrokerMessageOpenAffectedSymbolsViewHolder : BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>
	{
		public BrokerMessageOpenAffectedSymbolsViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>, IBrokerNewsAffectedSymbolsItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The button sits inside ItemView but has its own click binding, so a tap on it goes
			// to ShowAffectedSymbolsCommand instead of the row's details command.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(SummaryTextView, vm => vm.Summary)
				.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
				.BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand)
				;
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
		}

		/// <summary>
		/// Each property runs FindViewById again whenever it is read.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.TimeTextView);
		private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.SummaryTextView);
		private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.ViewAffectedSymbolsButton);
	}
}
