/*
 * A list row that stands for "all symbols" rather than for one symbol. Its checkbox shows the view
 * model's AreAllSymbolsSelected, and a tap on either the checkbox or the label runs
 * ToggleAreAllSymbolsSelectedCommand. The command also sets whether both views are enabled.
 */
using Android.Views;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Localization;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class AllSymbolsRecyclerViewHolder : BaseRecyclerViewHolder<ISymbolSearchViewModel>
    {
        #region Constructors

        public AllSymbolsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        #endregion

        #region Events

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISymbolSearchViewModel>, ISymbolSearchViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The one-way binding means the checkbox never writes AreAllSymbolsSelected itself;
            // its state changes only when the command changes the model and the binding pushes the
            // new value back.
            bindingSet.BindChecked(SymbolCheckBox, model => model.AreAllSymbolsSelected, Core.Binding.Bindings.BindingMode.OneWay, null)
                      .BindClickAndEnability(SymbolCheckBox, model => model.ToggleAreAllSymbolsSelectedCommand);

            // The label runs the same command, so tapping the text acts exactly like tapping the
            // box.
            bindingSet.BindClickAndEnability(SymbolNameWithPositionsCountTextView, model => model.ToggleAreAllSymbolsSelectedCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption comes from a resolved strings provider and is set once here, not bound,
            // so it does not change with the row's model.
            SymbolNameWithPositionsCountTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AllSymbols;
        }

        #endregion

        #region Controls

        /// <summary>
        /// Both controls are looked up by id on every access rather than cached.
        /// </summary>
        private Android.Widget.CheckBox SymbolCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.SymbolCheckBox);
        private Android.Widget.TextView SymbolNameWithPositionsCountTextView => FindViewById<Android.Widget.TextView>(Resource.Id.SymbolNameWithPositionsCountTextView);

        #endregion
    }
}
