/*
 * Row holder that shows a single add-symbols button, bound to a header view model. Both the
 * button's click and its enabled state follow AddSymbolsCommand. The label comes from a
 * broker-specific strings provider, resolved from the root container each time Localize runs.
 */
using Android.Views;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Localization;
using Core.Binding.BindingContext;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class WatchlistFooterRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
{
    public WatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private MaterialButton AddSymbolsToWatchlistButton => FindViewById<MaterialButton>(Resource.Id.add_symbols_to_watchlist_button);

    #region BaseRecyclerViewHolder Members

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
    {
        bindingSet
            .BindClickAndEnability(AddSymbolsToWatchlistButton, model => model.AddSymbolsCommand);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // The label is read from the provider during localization rather than bound, so it changes
        // only when Localize runs again.
        AddSymbolsToWatchlistButton.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AddSymbols;
    }

    #endregion

    public bool DoNotMoveRegion => true;
}
