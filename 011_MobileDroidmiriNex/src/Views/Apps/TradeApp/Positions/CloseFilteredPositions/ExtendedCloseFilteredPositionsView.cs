/*
 * Full-screen fragment that inflates the extended close-filtered-positions layout and wires it to
 * its view model. The form view is bound to the whole view model, the symbol search view to its
 * nested search view model, and the close button takes its text and command from the view model.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class ExtendedCloseFilteredPositionsView : BaseFullScreenFragment<IExtendedCloseFilteredPositionsViewModel>
    {
        protected override int LayoutId => Resource.Layout.extended_close_filtered_positions;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IExtendedCloseFilteredPositionsViewModel>, IExtendedCloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm);
            bindingSet.BindDataContext(SymbolSearchView, vm => vm.SymbolSearchViewModel);

            bindingSet.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText).BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand);
        }

        /// <summary>
        /// These view properties look the view up by id on every access instead of caching it, so
        /// they only return the right view once the layout has been inflated.
        /// </summary>
        private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.close_filtered_positions_close);
        private CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.close_filtered_positions_form);
        private SymbolSearchView SymbolSearchView => FindViewById<SymbolSearchView>(Resource.Id.select_symbols_f_c_p);
    }
}
