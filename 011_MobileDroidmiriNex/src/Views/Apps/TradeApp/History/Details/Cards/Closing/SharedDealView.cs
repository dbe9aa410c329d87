/*
 * Builds a shareable picture of a closed deal from an inflated layout. FillViewWithValues copies
 * one view model into the QR code, title, broker badge, parameter tiles and chart. AdjustTextSizes
 * then evens out the value text sizes. DrawOnCanvas turns the laid-out view into a Bitmap: it
 * draws the chart container into its own bitmap, hides the container, draws the rest of the view,
 * and pastes the chart bitmap back at the container's position. Child views are found by id on
 * each property access, so the layout must contain every referenced id.
 */
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Java.Nio;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Infrastructure.Services.QrCode;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    public class SharedDealView : FrameLayout
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SharedDealView));

        /// <summary>
        /// One size shared by axis and balloon text, so the two match on the picture.
        /// </summary>
        private const int AxisAndBalloonsTextSizeInPixels = 30;
        /// <summary>
        /// Description labels are sized to this fraction of the smallest value label size found in
        /// AdjustTextSizes.
        /// </summary>
        private const float DescriptionLabelsTextSizeRatio = 0.65f;

        public SharedDealView(Context context)
            : base(context)
        {
            LayoutInflater.From(context)?.Inflate(Resource.Layout.x_sharedDealView, this, true);
        }

        /// <summary>
        /// The order only matters for the chart. DrawOnCanvas renders whatever these calls have
        /// set, so it must run after them.
        /// </summary>
        public void FillViewWithValues(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            FillQrCode(viewModel);
            FillTitle(viewModel);
            FillBrokerLogo(viewModel);
            FillDealParameters(viewModel);
            FillChart(viewModel);
        }

        public void AdjustTextSizes()
        {
            var labels = new[]
            {
                NetPnl.ValueLabel,
                Fees.ValueLabel,
                Pips.ValueLabel,
                TradingDirection.ValueLabel,
                Duration.ValueLabel,
                Volume.ValueLabel
            };

            // TextSize is in pixels. With value labels at 40, 36 and 44 px, smallestSize is 36.
            var smallestSize = labels.Select(tv => tv.TextSize).Min().ToInt();

            labels.ForEach(tv =>
            {
                // Autosize runs from smallest-1 to smallest in 1 px steps, and unit 0 is pixels.
                // For smallestSize 36 every value label gets the range 35 to 36 px, so all six end
                // up at nearly the same size.
                TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(tv, smallestSize - 1, smallestSize, 1, 0);
            });

            var descriptionLabelsTextSize = DescriptionLabelsTextSizeRatio * smallestSize;
            var descriptionEnumerables = new[]
            {
                NetPnl.DescriptionLabel,
                Fees.DescriptionLabel,
                Volume.DescriptionLabel
            };

            // Set in pixels to match TextSize: with smallestSize 36 these labels get 0.65 × 36 =
            // 23.4 px. The description labels of Pips, Duration and TradingDirection keep their
            // layout size.
            descriptionEnumerables.ForEach(tv => { tv.SetTextSize(ComplexUnitType.Px, descriptionLabelsTextSize); });
        }

        private void FillQrCode(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            var qrCodeGenerator = Resolver.Instance.Resolve<IQrCodeGenerator>();

            if (!string.IsNullOrEmpty(viewModel.DeeplinkToShare))
            {
                // CopyPixelsFromBuffer needs at least 230 × 230 × 4 = 211,600 bytes for this
                // ARGB_8888 bitmap. The generator is asked for the same 230 by 230 size so the
                // pixels line up row by row.
                var qrCodeBytes = qrCodeGenerator.Generate(viewModel.DeeplinkToShare, 230, 230);
                var bitmap = Bitmap.CreateBitmap(230, 230, Bitmap.Config.Argb8888);
                bitmap.CopyPixelsFromBuffer(ByteBuffer.Wrap(qrCodeBytes));

                QrCodeImage.SetImageBitmap(bitmap);
            }
            else
            {
                // With no deeplink, the QR image keeps whatever the layout gave it, and only a log
                // entry is written.
                _logger.DevError("Failed to generate QR code for deal sharing");
            }
        }

        private void FillTitle(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            SymbolNameLabel.Text = viewModel.SymbolName;
            SymbolDescriptionLabel.Text = viewModel.SymbolDescription;
            // The title background follows the trade side through the color id extension.
            TitleBackgroundView.SetBackgroundColor(this.GetMaterialColor(viewModel.TradeSide.ToColorPositiveOrNegativeId()));

            // Any side other than Buy gets the error container color for the title text.
            var color = this.GetMaterialColor(viewModel.TradeSide == TradeSide.Buy
                ? Resource.Color.md_theme_light_primaryContainer
                : Resource.Color.md_theme_light_errorContainer);

            SymbolNameLabel.SetTextColor(color);
            SymbolDescriptionLabel.SetTextColor(color);
        }

        private void FillBrokerLogo(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            var brokerLogoViewModel = viewModel.BrokerTitleViewModel.BrokerLogoViewModel;
            BrokerNameTextView.Text = viewModel.BrokerTitleViewModel.BrokerName;
            BrokerLinkTextView.Text = viewModel.BrokerTitleViewModel.BrokerPlatformLink;
            // The plain logo image and the cross-broker container are set from the same flag with
            // opposite mappings, so the flag picks which one shows.
            BrokerLogoImage.Visibility = brokerLogoViewModel.IsVisible.ToInvertedViewState();
            CrossBrokerLogoImageContainer.Visibility = brokerLogoViewModel.IsVisible.ToViewState();

            // A platform bitmap wins over the letter badge. Invisible rather than Gone keeps the
            // hidden views' space, so the layout does not shift between the two cases.
            if (brokerLogoViewModel.PlatformImageWrapper is DroidBitmapBrokerLogo droidWrapper)
            {
                CrossBrokerLogoImage.SetImageBitmap(droidWrapper.Bitmap);

                CrossBrokerLogoImage.Visibility = ViewStates.Visible;
                CrossBrokerTextView.Visibility = ViewStates.Invisible;
                CrossBrokerTextViewBackgroundImage.Visibility = ViewStates.Invisible;
            }
            else
            {
                CrossBrokerTextView.Text = brokerLogoViewModel.FirstLetterOfBrokerTitle;
                // The badge is a background image tinted with the view model's Argb, with the
                // broker's first letter shown on top.
                ImageViewCompat.SetImageTintList(CrossBrokerTextViewBackgroundImage, ColorStateList.ValueOf(brokerLogoViewModel.Argb.ToAndroidColor()));

                CrossBrokerLogoImage.Visibility = ViewStates.Invisible;
                CrossBrokerTextView.Visibility = ViewStates.Visible;
                CrossBrokerTextViewBackgroundImage.Visibility = ViewStates.Visible;
            }
        }

        private void FillDealParameters(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            Pips.ValueLabel.Text = viewModel.Pips;
            Fees.ValueLabel.Text = viewModel.Fees;
            Volume.ValueLabel.Text = viewModel.Volume;
            // Volume is the only tile whose title comes from the view model; the other titles use
            // fixed localized strings set below.
            Volume.TitleLabel.Text = viewModel.VolumeDisplayName;
            NetPnl.ValueLabel.Text = viewModel.NetPnl;
            Duration.ValueLabel.Text = viewModel.Duration;
            TradingDirection.ValueLabel.Text = viewModel.TradingDirection;

            // Only NetPnl, Fees and Volume get description text. These are the same three labels
            // that AdjustTextSizes resizes.
            NetPnl.DescriptionLabel.Text = viewModel.NetPnlCurrency;
            Fees.DescriptionLabel.Text = viewModel.FeesCurrency;
            Volume.DescriptionLabel.Text = viewModel.VolumeUnit;

            Pips.TitleLabel.Text = MobileStrings.PipsAsObjective;
            Fees.TitleLabel.Text = MobileStrings.Fees;
            NetPnl.TitleLabel.Text = MobileStrings.NetPL;
            Duration.TitleLabel.Text = MobileStrings.Duration;
            TradingDirection.TitleLabel.Text = MobileStrings.Direction;

            NetPnl.IconImageView.SetImageDrawableById(Resource.Drawable.x_double_icon);
            Duration.IconImageView.SetImageDrawableById(Resource.Drawable.x_clock_icon);
            Fees.IconImageView.SetImageDrawableById(Resource.Drawable.x_fees_icon);
            Volume.IconImageView.SetImageDrawableById(Resource.Drawable.x_volume_icon);
            Pips.IconImageView.SetImageDrawableById(Resource.Drawable.x_pips_icon);

            // Pips and NetPnl values are colored by sign through the converter, which is given the
            // tile itself. The other values keep the layout's color.
            Pips.ValueLabel.SetTextColor((Color)new BoolToPositiveOrNegativeColorConverter(Pips).Convert(viewModel.IsPipsPositive, null));
            NetPnl.ValueLabel.SetTextColor((Color)new BoolToPositiveOrNegativeColorConverter(NetPnl).Convert(viewModel.IsNetPnlPositive, null));

            // The direction tile's icon is a trade-side image from the converter instead of a
            // fixed drawable.
            TradingDirection.IconImageView.SetImageResource((int)TradeSideToDealImageIdConverter.Instance.Convert(viewModel.TradeSide, null));
        }

        private void FillChart(IDealDetailsClosingDealMapCardViewModel viewModel)
        {
            // The text sizes and the manual-layout flag are set on the axis and balloons before
            // the chart is wired to them.
            ChartXAxis.TextSize = AxisAndBalloonsTextSizeInPixels;
            ClosingDealChartBalloons.TextSize = AxisAndBalloonsTextSizeInPixels;
            ClosingDealChartBalloons.NeedsManualLayout = true;

            // The chart keeps these two views and updates them from its OnDraw, so they must be
            // attached before it draws.
            Chart.XAxis = ChartXAxis;
            Chart.ClosingDealChartBalloons = ClosingDealChartBalloons;

            TimeFrame.Text = viewModel.ChartViewModel.TimeFrameDisplayName;
            Chart.DealHasProfit = viewModel.ChartViewModel.DealHasProfit;
            // Setting true here only requests a redraw. When this runs on the UI thread, the
            // assignments below are in place before OnDraw runs.
            Chart.IsDataLoaded = viewModel.ChartViewModel.IsDataLoaded;
            Chart.TrendBarsCount = viewModel.ChartViewModel.TrendBarsCount;
            Chart.MinMax = viewModel.ChartViewModel.MinMax;
            // The axis and the chart share the same ViewPort and DateTimeTransformationCalculator
            // instances.
            Chart.XAxis.ViewPort = viewModel.ChartViewModel.ViewPort;
            Chart.XAxis.DateTimeTransformationCalculator = viewModel.ChartViewModel.DateTimeTransformationCalculator;
            Chart.TimeFrame = viewModel.ChartViewModel.TimeFrame;
            Chart.ViewPort = viewModel.ChartViewModel.ViewPort;
            Chart.UIThreadDataManager = viewModel.ChartViewModel.UIThreadDataManager;
            Chart.UserTimeOffsetService = viewModel.ChartViewModel.UserTimeOffsetService;
            Chart.DateTimeTransformationCalculator = viewModel.ChartViewModel.DateTimeTransformationCalculator;
            Chart.Points = viewModel.ChartViewModel.Points;
        }

        /// <summary>
        /// Needs the view measured and laid out, because Bitmap.CreateBitmap rejects a zero width
        /// or height. Returns null if a bitmap cannot be created. After a capture the chart
        /// container stays invisible.
        /// </summary>
        public Bitmap DrawOnCanvas()
        {
            var chartBitmap = DrawChartOnSeparateCanvas();

            if (chartBitmap == null)
            {
                return null;
            }

            // Hiding the container makes the full-view Draw below skip it. Its area is then filled
            // by the separately drawn chart bitmap.
            HideChart();

            return DrawRemainingViewAndChartOnOneCanvas(chartBitmap);
        }

        private Bitmap DrawChartOnSeparateCanvas()
        {
            var chartBitmap = Bitmap.CreateBitmap(ChartContainer.Width, ChartContainer.Height, Bitmap.Config.Argb8888);
            if (chartBitmap == null)
            {
                return null;
            }

            var chartCanvas = new Canvas(chartBitmap);
            // Drawing the container directly runs the chart's OnDraw and its siblings' drawing
            // into this bitmap, at the container's own size.
            ChartContainer.Draw(chartCanvas);

            return chartBitmap;
        }

        private void HideChart()
        {
            ChartContainer.Visibility = ViewStates.Invisible;
        }

        private Bitmap DrawRemainingViewAndChartOnOneCanvas(Bitmap chartBitmap)
        {
            var bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
            if (bitmap == null)
            {
                return null;
            }

            var canvas = new Canvas(bitmap);

            Draw(canvas);
            // The chart bitmap is pasted at the container's X and Y, which are offsets within the
            // container's parent.
            canvas.DrawBitmap(chartBitmap, ChartContainer.GetX(), ChartContainer.GetY(), new Paint());

            return bitmap;
        }

        /// <summary>
        /// These lookups search the view tree on every access, and none of them are cached.
        /// </summary>
        private TextView SymbolNameLabel => FindViewById<TextView>(Resource.Id.symbolName);

        private TextView SymbolDescriptionLabel => FindViewById<TextView>(Resource.Id.symbolDescription);

        private View TitleBackgroundView => FindViewById<View>(Resource.Id.titleBackground);

        private SharedDealOneParameterWithIconView NetPnl => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.netPnl);

        private SharedDealOneParameterWithIconView Pips => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.pips);

        private SharedDealOneParameterWithIconView Duration => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.duration);

        private SharedDealOneParameterWithIconView Fees => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.fees);

        private SharedDealOneParameterWithIconView TradingDirection => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.tradingDirection);

        private SharedDealOneParameterWithIconView Volume => FindViewById<SharedDealOneParameterWithIconView>(Resource.Id.volume);

        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.brokerTextView);

        private TextView BrokerLinkTextView => FindViewById<TextView>(Resource.Id.brokerLinkTextView);

        private ImageView QrCodeImage => FindViewById<ImageView>(Resource.Id.qrCodeImage);

        private ImageView BrokerLogoImage => FindViewById<ImageView>(Resource.Id.brokerImageView);

        private ImageView CrossBrokerLogoImage => FindViewById<ImageView>(Resource.Id.brokerCrossImageView);

        private ImageView CrossBrokerTextViewBackgroundImage => FindViewById<ImageView>(Resource.Id.brokerTextViewBackgroundImage);

        private TextView CrossBrokerTextView => FindViewById<TextView>(Resource.Id.brokerItemCircleTextView);

        private ClosingDealChart Chart => FindViewById<ClosingDealChart>(Resource.Id.chart);

        private ClosingDealChartBalloons ClosingDealChartBalloons => FindViewById<ClosingDealChartBalloons>(Resource.Id.chartBalloons);

        private ClosingDealDateTimeLineView ChartXAxis => FindViewById<ClosingDealDateTimeLineView>(Resource.Id.chartXAxis);

        private TextView TimeFrame => FindViewById<TextView>(Resource.Id.timeFrame);

        private View ChartContainer => FindViewById<View>(Resource.Id.chartContainer);

        private View CrossBrokerLogoImageContainer => FindViewById<View>(Resource.Id.brokerCrossImageViewContainer);
    }
}
