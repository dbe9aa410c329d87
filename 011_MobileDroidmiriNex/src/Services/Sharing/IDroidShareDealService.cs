/*
 * Asynchronously shares a deal from its closing-deal map card view model, using the given Android
 * context.
 */
using System.Threading.Tasks;
using Android.Content;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.Droid.miriNex.Services.Sharing
{
	public interface IDroidShareDealService
	{
		Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel);
	}
}
