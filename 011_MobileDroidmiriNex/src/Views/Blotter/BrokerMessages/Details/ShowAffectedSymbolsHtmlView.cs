/*
 * Fragment page that renders a broker message's HTML in a WebView from the
 * BrokerMessageWithAffectedSymbolsHtmlControl layout, with a button bound to
 * ShowAffectedSymbolsCommand. Localize sets the button caption from MobileStrings. After the
 * bindings are declared, the WebView's client is replaced with a CommonWebViewClient.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using View = Android.Views.View;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;


namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details
{
	public class ShowAffectedSymbolsHtmlView : InnerBrowserViewBase<ShowAffectedSymbolsHtmlViewModel>
	{
		protected override int LayoutId => Resource.Layout.BrokerMessageWithAffectedSymbolsHtmlControl;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<ShowAffectedSymbolsHtmlViewModel>, ShowAffectedSymbolsHtmlViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindHtmlContent(WebView, (vm => vm.Html))
				.BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand)
			; 
			// Setting a client replaces any client the base class may have installed, so page
			// handling in this view goes through CommonWebViewClient.
			WebView.SetWebViewClient(new CommonWebViewClient());
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
		}

		private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.ViewAffectedSymbolsButton);


		protected override Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.WebView);
	}
}
