/*
 * A full-screen fragment that hosts the filter form and the close button. The form receives the
 * fragment's own view model as its data context, so both work on one
 * ICloseFilteredPositionsViewModel. The button takes its caption from ClosePositionsCommandText,
 * and its taps and enabled state from ClosePositionsCommand.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class CloseFilteredPositionsView : BaseFullScreenFragment<ICloseFilteredPositionsViewModel>
    {
        protected override int LayoutId => Resource.Layout.CloseFilteredPositionsView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICloseFilteredPositionsViewModel>, ICloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Passing vm => vm hands the whole view model to the form, and the form's own checkbox
            // bindings then resolve against it.
            bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm);

            bindingSet.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText)
                      .BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand);
        }

        /// <summary>
        /// The property name differs from its resource id, CloseButton.
        /// </summary>
        private Android.Widget.Button ClosePositionsButton => FindViewById<Android.Widget.Button>(Resource.Id.CloseButton);
        private CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.CloseFilteredPositionsFormView);
    }
}
