/*
 * Binds the footer row of the edit-watchlist list to IEditWatchlistViewModel. Its single button
 * runs AddSymbolsCommand. The button takes its label from the broker-specific strings provider
 * rather than the shared localized strings.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

using LocalizedStrings = global::Mobile.LocalizedStrings.MobileStrings;

[IgnoreDoNoMoveRegion]
public class EditWatchlistFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : BaseRecyclerViewHolder<IEditWatchlistViewModel>(itemView, context)
{
    private MaterialButton AddSymbolsToWatchlistButton => FindViewById<MaterialButton>(Resource.Id.add_symbols_to_watchlist_button);

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IEditWatchlistViewModel>, IEditWatchlistViewModel> bindingSet)
    {
        bindingSet.BindClickAndEnability(AddSymbolsToWatchlistButton, model => model.AddSymbolsCommand);
    }

    /// <summary>
    /// The label is resolved through RootResolver each time Localize runs, so it comes from
    /// whichever IBrokerSpecificStringsProvider is registered.
    /// </summary>
    protected override void Localize(View view)
    {
        base.Localize(view);

        ((Android.Widget.TextView)AddSymbolsToWatchlistButton).Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AddSymbols;
    }
}
