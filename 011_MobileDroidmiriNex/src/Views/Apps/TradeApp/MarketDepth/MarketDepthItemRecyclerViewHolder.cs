/*
 * Draws one market depth row: the bid and ask volumes and prices as text, plus two bars that show
 * each side's volume as a fraction of the maximum volume. A bar's width is the wrapper width times
 * the ratio, so it is recomputed whenever either value changes. Ratios arrive through one-way
 * bindings into the ratio properties. Wrapper widths are cached from layout-change events, which
 * are hooked on attach and unhooked on detach. A change of data context also redraws both bars.
 * RefreshPercentageLineWidth is the single place that turns a ratio and a width into layout
 * parameters.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthItemRecyclerViewHolder : BaseRecyclerViewHolder<Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MarketDepthItemRecyclerViewHolder");

        /// <summary>
        /// These are the last bound ratios, expected to lie between 0 and 1. A null ratio is drawn
        /// as an empty bar.
        /// </summary>
        private decimal? _askRatioBetweenVolumeAndMaxVolume;
        private decimal? _bidRatioBetweenVolumeAndMaxVolume;

        /// <summary>
        /// These hold the cached pixel widths of the bar wrappers. A width stays 0 until a usable
        /// width has been read, and while it is 0 the matching bar refresh does nothing.
        /// </summary>
        private int _overallAskPercentageLineWrapperWidth;
        private int _overallBidPercentageLineWrapperWidth;

        public MarketDepthItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// This is the target of the ask ratio binding. A value outside 0 to 1 is logged together
        /// with the stack trace, but it is still stored and the bar is redrawn at once. The clamp
        /// in RefreshPercentageLineWidth keeps the drawn width inside the wrapper.
        /// </summary>
        private decimal? AskRatioBetweenVolumeAndMaxVolume
        {
            get { return _askRatioBetweenVolumeAndMaxVolume; }
            set
            {
                if (value.HasValue && (value.Value < 0 || value.Value > 1))
                {
                    _logger.Info($"Invalid ask ratio value {value}");
                    _logger.Info(Environment.StackTrace);
                    _logger.DevError("CTXM-10907 Invalid ask ratio");
                }
                _askRatioBetweenVolumeAndMaxVolume = value;
                RefreshAskPercentageLineWidth();
            }
        }
        /// <summary>
        /// The bid version of the ask ratio property, with the same logging and the same immediate
        /// redraw of the bid bar.
        /// </summary>
        private decimal? BidRatioBetweenVolumeAndMaxVolume
        {
            get { return _bidRatioBetweenVolumeAndMaxVolume; }
            set
            {
                if (value.HasValue && (value.Value < 0 || value.Value > 1))
                {
                    _logger.Info($"Invalid bid ratio value {value}");
                    _logger.Info(Environment.StackTrace);
                    _logger.DevError("CTXM-10907 Invalid bid ratio");
                }
                _bidRatioBetweenVolumeAndMaxVolume = value;
                RefreshBidPercentageLineWidth();
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModel>, Mobile.ViewModels.Apps.TradeApp.MarketDepth.IMarketDepthItemViewModel> bindingSet)
        {
            // Prices go through the market depth quote converter, while volumes are bound as plain
            // text. The ratio bindings set the properties, not the fields, so every new value
            // redraws its bar.
            bindingSet
                .BindText(BidVolume, vm => vm.BidViewModel.Volume)
                .BindText(AskVolume, vm => vm.AskViewModel.Volume)
                .BindText(BidPrice,  vm => vm.BidViewModel.Price,  MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindText(AskPrice,  vm => vm.AskViewModel.Price,  MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindOneWay(this,
                            (v, value) => v.BidRatioBetweenVolumeAndMaxVolume = value,
                            vm => vm.BidViewModel.RatioBetweenVolumeAndMaxVolume)
                .BindOneWay(this,
                            (v, value) => v.AskRatioBetweenVolumeAndMaxVolume = value,
                            vm => vm.AskViewModel.RatioBetweenVolumeAndMaxVolume)
                ;
        }

        /// <summary>
        /// Redraws both bars with the ratios and wrapper widths held at the moment the row's data
        /// context changes.
        /// </summary>
        private void OnDataContextChanged(object sender, EventArgs e)
        {
            RefreshAskPercentageLineWidth();
            RefreshBidPercentageLineWidth();
        }

        /// <summary>
        /// A layout pass can resize the wrappers, so every layout change reads both widths again. A
        /// width that has not changed is skipped inside the cache methods.
        /// </summary>
        private void RefreshIndicatorWrapperWidthCachedValue(object sender, View.LayoutChangeEventArgs e)
        {
            CacheAndRefreshBidPercentageLineWrapperWidth();
            CacheAndRefreshAskPercentageLineWrapperWidth();
        }

        /// <summary>
        /// Reads the bid wrapper's width. The value is stored, and the bid bar redrawn, only if the
        /// width is usable and differs from the cache. A width of 0, int.MinValue or int.MaxValue
        /// is ignored, so the cache keeps its last usable value.
        /// </summary>
        private void CacheAndRefreshBidPercentageLineWrapperWidth()
        {
            var wrapper = BidIndicatorWrapper;
            if (wrapper == null)
            {
                return;
            }

            var newWidth = wrapper.Width;
            if (newWidth == 0 || newWidth == int.MinValue || newWidth == int.MaxValue)
            {
                return;
            }

            if (newWidth == _overallBidPercentageLineWrapperWidth)
            {
                return;
            }

            _overallBidPercentageLineWrapperWidth = newWidth;
            RefreshBidPercentageLineWidth();
        }

        /// <summary>
        /// Applies the same caching rule to the ask wrapper and the ask bar.
        /// </summary>
        private void CacheAndRefreshAskPercentageLineWrapperWidth()
        {
            var wrapper = AskIndicatorWrapper;
            if (wrapper == null)
            {
                return;
            }

            var newWidth = wrapper.Width;
            if (newWidth == 0 || newWidth == int.MinValue || newWidth == int.MaxValue)
            {
                return;
            }

            if (newWidth == _overallAskPercentageLineWrapperWidth)
            {
                return;
            }

            _overallAskPercentageLineWrapperWidth = newWidth;
            RefreshAskPercentageLineWidth();
        }

        /// <summary>
        /// The handlers added here are removed in OnDetachedFromWindow, so the holder receives
        /// layout and data-context events only between attach and detach. The call at the end reads
        /// the bid wrapper width that was laid out before attach.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ItemView.LayoutChange += RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged += OnDataContextChanged;
            CacheAndRefreshBidPercentageLineWrapperWidth();
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            ItemView.LayoutChange -= RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged -= OnDataContextChanged;
        }

        public override void OnViewRecycled()
        {
            base.OnViewRecycled();
            CacheAndRefreshBidPercentageLineWrapperWidth();
        }

        /// <summary>
        /// The ask bar is anchored to the start of its wrapper and the bid bar to the end.
        /// </summary>
        private void RefreshAskPercentageLineWidth()
        {
            RefreshPercentageLineWidth(AskPercentageLine, GravityFlags.Start, AskRatioBetweenVolumeAndMaxVolume, _overallAskPercentageLineWrapperWidth);
        }

        private void RefreshBidPercentageLineWidth()
        {
            RefreshPercentageLineWidth(BidPercentageLine, GravityFlags.End, BidRatioBetweenVolumeAndMaxVolume, _overallBidPercentageLineWrapperWidth);
        }

        /// <summary>
        /// Sets the bar's width to wrapperWidth × ratio, using new FrameLayout parameters with the
        /// given gravity and the current height. It returns early when there is no data context,
        /// the bar has no layout parameters, or the wrapper width is 0. A null ratio counts as 0.
        /// For a 300 px wrapper, a ratio of 0.25 gives 75 px, a ratio of 1.2 gives 360 px clamped
        /// to 300, and a ratio of -0.1 gives -30 px clamped to 0. The int cast truncates, so 75.9
        /// becomes 75.
        /// </summary>
        private void RefreshPercentageLineWidth(View percentageLine, GravityFlags lineGravity, decimal? ratioBetweenVolumeAndMaxVolume, int wrapperWidth)
        {
            if (DataContext == null || percentageLine?.LayoutParameters == null)
            {
                return;
            }
            ratioBetweenVolumeAndMaxVolume = ratioBetweenVolumeAndMaxVolume ?? 0;
            if (wrapperWidth == 0)
            {
                return;
            }

            var newLineWidth = (decimal)wrapperWidth * ratioBetweenVolumeAndMaxVolume.Value;

            if (newLineWidth < 0)
            {
                _logger.Info($"wrapperWidth={wrapperWidth}, ratio={ratioBetweenVolumeAndMaxVolume}, newLineWidth={newLineWidth}");
                _logger.Info(Environment.StackTrace);
                _logger.Error("CTXM-10907 newLineWidth is less then zero");
                newLineWidth = 0;
            }
            if (newLineWidth > wrapperWidth)
            {
                _logger.Info($"wrapperWidth={wrapperWidth}, ratio={ratioBetweenVolumeAndMaxVolume}, newLineWidth={newLineWidth}");
                _logger.Info(Environment.StackTrace);
                _logger.Error("CTXM-10907 newLineWidth is more then wrapperWidth");
                newLineWidth = wrapperWidth;
            }

            percentageLine.LayoutParameters = new FrameLayout.LayoutParams((int)newLineWidth, percentageLine.LayoutParameters.Height, lineGravity);
        }

        private TextView  BidVolume           => FindViewById<TextView>(Resource.Id.MarketItemBidDepthVolume);
        private TextView  BidPrice            => FindViewById<TextView>(Resource.Id.MarketItemBidDepthPrice);
        private TextView  AskVolume           => FindViewById<TextView>(Resource.Id.MarketItemAskDepthVolume);
        private TextView  AskPrice            => FindViewById<TextView>(Resource.Id.MarketItemAskDepthPrice);
        private View      BidPercentageLine   => FindViewById<View>(Resource.Id.MarketItemBidPercentageLine);
        private View      AskPercentageLine   => FindViewById<View>(Resource.Id.MarketItemAskPercentageLine);

        private FrameLayout AskIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.MarketItemAskPercentageLineWrapper);
        private FrameLayout BidIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.MarketItemBidPercentageLineWrapper);
    }
}
