/*
 * Renders a closing-deal card as a 1080 by 1080 pixel image and shares it. A SharedDealView is
 * filled from the view model, then measured and laid out offscreen at exactly that size, then
 * drawn to a bitmap. Sharing runs through the image sharing service on the main thread dispatcher.
 * A null bitmap ends the call without sharing anything.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

namespace Mobile.Droid.miriNex.Services.Sharing
{
    public class DroidShareDealService : IDroidShareDealService
    {
        private const int ImageWidth = 1080;
        private const int ImageHeight = 1080;

        private readonly IDroidImageSharingService _droidImageSharingService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public DroidShareDealService(
            IMainThreadDispatcher mainThreadDispatcher,
            IDroidImageSharingService droidImageSharingService)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _droidImageSharingService = droidImageSharingService;
        }

        public async Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel)
        {
            var visual = CreateAndLayoutView(context, dealDetailsViewModel);
            // Drawing comes after measure and layout, because a view draws nothing useful until
            // its bounds are set.
            var bitmap = visual.DrawOnCanvas();
            await ShareImage(bitmap);
        }

        private static SharedDealView CreateAndLayoutView(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel)
        {
            var resView = new SharedDealView(context);
            resView.FillViewWithValues(dealDetailsViewModel);
            // Exactly mode makes the view take 1080 px in each dimension whatever its layout
            // parameters say, so the image has the same size on every device.
            var measureAsheetWidth = View.MeasureSpec.MakeMeasureSpec(ImageWidth, MeasureSpecMode.Exactly);
            var measureAsheetHeight = View.MeasureSpec.MakeMeasureSpec(ImageHeight, MeasureSpecMode.Exactly);
            resView.Measure(measureAsheetWidth, measureAsheetHeight);
            // Layout places the view at the origin with the same size it was measured at.
            resView.Layout(0, 0, ImageWidth, ImageHeight);
            // Runs after Layout, once the view and its children have their final bounds.
            resView.AdjustTextSizes();
            return resView;
        }

        private async Task ShareImage(Bitmap bitmap)
        {
            // A null bitmap ends the share without an error.
            if (bitmap == null)
            {
                return;
            }

            // The share builds and starts an activity intent, so it is dispatched to the main
            // thread and awaited there, with no cancellation.
            await _mainThreadDispatcher.ExecuteAsync(async () =>
            {
                await _droidImageSharingService.ShareImage(bitmap);
            },
            DispatcherPriority.Normal,
            PublicCancellationToken.None);
        }

    }
}
