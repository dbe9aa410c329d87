/*
 * Shows a vertical list of panel titles, creating one PanelTitleView for each title view model.
 * Each PanelTitleView draws the title in the header color, then its visible values, each in its
 * own color and separated by ", ", placing each piece at an x offset measured from the text bounds
 * before it. It listens to property changes on the title view model, its colors view model and
 * every value, and on any change clears its cached text bounds and redraws. The handlers are
 * removed on detach and added again on attach, and the measured height is 1.5 times the height of
 * the full title text.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Title
{
    [Register("mirinex.PanelTitleListView")]
    public class PanelTitleListView : VerticalItemsControl<IPanelTitleViewModel>
    {
        public PanelTitleListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Called by the items control for each item; the new view keeps the view model and
        /// subscribes to it in its constructor.
        /// </summary>
        protected override View CreateViewByViewModel(IPanelTitleViewModel viewModel)
        {
            return new PanelTitleView(Context, viewModel);
        }
    }

    public class PanelTitleView : ViewWithMemoryTracking
    {
        private const string SeparatorText = ", ";
        private const string SpaceThatIsNotIgnoredByGetTextBounds = "_";
        /// <summary>
        /// Measured in place of SeparatorText so that the gap after the comma counts toward the x
        /// advance; a trailing space alone would be dropped from the bounds.
        /// </summary>
        private const string SeparatorTextForMeasure = ",_";

        private readonly IPanelTitleViewModel _panelTitleViewModel;
        private readonly float _textSize;
        /// <summary>
        /// Shared by every GetTextBounds call in this view, and cleared on each view-model change
        /// so widths of old text or colors are not reused.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        public PanelTitleView(Context context, IPanelTitleViewModel panelTitleViewModel) : base(context)
        {
            _textSize = Resources.GetDimension(Resource.Dimension.TextSizeMicro);
            _panelTitleViewModel = panelTitleViewModel;

            // The constructor subscribes right away, which is why OnAttachedToWindow removes the
            // handlers before adding them again.
            SubscribeToViewModel();
        }

        private (PaintKey, Paint) GetHeaderPaint()
        {
            // A new paint key is built on every call from the current configured title foreground
            // and the fixed micro text size, so a color change takes effect on the next draw.
            var paintKey = PaintFactory.CreateForText(_panelTitleViewModel.ColorsViewModel.Configuration.PanelTitleForeground.ToAndroidColor(), _textSize);
            return (paintKey, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        private (PaintKey, Paint) GetValuePaint(Color color)
        {
            var paintKey = PaintFactory.CreateForText(color, _textSize);
            return (paintKey, PaintCache.Instance.GetImmutablePaint(paintKey));
        }


        private void SubscribeToViewModel()
        {
            _panelTitleViewModel.PropertyChanged += OnViewModelPropertyChanged;
            _panelTitleViewModel.ColorsViewModel.PropertyChanged += OnViewModelPropertyChanged;
            // Handlers go only to the values in Values at the moment of this call.
            foreach (var value in _panelTitleViewModel.Values)
            {
                value.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void UnsubscribeFromViewModel()
        {
            _panelTitleViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _panelTitleViewModel.ColorsViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            foreach (var value in _panelTitleViewModel.Values)
            {
                value.PropertyChanged -= OnViewModelPropertyChanged;
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var allText = GetFullText();
            var (headerPaintKey, _) = GetHeaderPaint();
            // The width is taken from the spec as given. Example: full text bounds 20 px high give
            // a measured height of (int)(20 * 1.5) = 30.
            var height = (int)(headerPaintKey.GetTextBounds(allText, _textBoundsCache).Height() * 1.5);

            SetMeasuredDimension(width, height);
        }

        [SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
        private string GetFullText()
        {
            // Only IsVisible filters here, while Draw also skips empty DisplayValue entries; this
            // text serves only for height. With no visible values it is the title followed by one
            // space.
            var visibleValues = _panelTitleViewModel.Values.Where(v => v.IsVisible);
            return $"{_panelTitleViewModel.Title} {string.Join(SeparatorText, visibleValues.Select(v => v.DisplayValue))}";
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change may alter the text, the visibility or the colors, so every cached bound
            // is dropped before redrawing.
            _textBoundsCache.Clear();
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The constructor already subscribed. Without this removal the first attach would add
            // each handler twice, and every change would invalidate twice.
            UnsubscribeFromViewModel();
            SubscribeToViewModel();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            UnsubscribeFromViewModel();
        }

        public override void Draw(Canvas canvas)
        {
            var (headerPaintKey, headerPaint) = GetHeaderPaint();

            //  We must append an extra character because GetTextBounds will "shrink" the string by ignoring the spaces at the end of the string.
            //  We need an extra char to make it work.
            var textBounds = headerPaintKey.GetTextBounds(_panelTitleViewModel.Title + SpaceThatIsNotIgnoredByGetTextBounds, _textBoundsCache);
            // The baseline y is the height of the full text's bounds, so the title, separators and
            // values all share one baseline.
            var height = headerPaintKey.GetTextBounds(GetFullText(), _textBoundsCache).Height();
            // Values start after the width of the title plus the "_" spacer, which stands in for
            // the space after the title.
            var x = textBounds.Width();
            canvas.DrawText(_panelTitleViewModel.Title, 0, height, headerPaint);

            // A separator is drawn only before a value that follows a drawn one, using that
            // previous value's paint. Example: A visible, B hidden, C visible gives "Title A, C",
            // with the comma in A's color.
            var isPrevVisible = false;
            (PaintKey, Paint)? prevPaint = null;
            foreach (var value in _panelTitleViewModel.Values)
            {
                if (string.IsNullOrEmpty(value.DisplayValue) || !value.IsVisible)
                    continue;

                if (isPrevVisible)
                {
                    canvas.DrawText(SeparatorText, x, height, prevPaint.Value.Item2);
                    x += prevPaint.Value.Item1.GetTextBounds(SeparatorTextForMeasure, _textBoundsCache).Width();
                }

                var color = value.Argb.ToAndroidColor();
                var (valuePaintKey, valuePaint) = GetValuePaint(color);

                canvas.DrawText(value.DisplayValue, x, height, valuePaint);
                // x advances by the drawn value's width, measured with the same paint key used to
                // draw it.
                x += valuePaintKey.GetTextBounds(value.DisplayValue, _textBoundsCache).Width();

                isPrevVisible = true;
                prevPaint = (valuePaintKey, valuePaint);
            }
        }
    }
}
