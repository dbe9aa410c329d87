/*
 * Draws a one-sided trade button whose background, text and trend arrow follow the quote's trend
 * direction and the enabled state. The constructor inflates the layout, but the background
 * drawables need the clickable view's size, so they are built once on its first layout change and
 * then swapped by UpdateBackground. Each background is a path with a cut-out corner, placed into
 * one layer of a shared drawable resource. The buy button mirrors the clickable view so the
 * cut-out falls on the other side. TradeSide is set once by the subclass and positions the label,
 * arrow and price alignment, allowing for right-to-left layouts.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Traders;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Trade
{
  public abstract class QuickTradeButton : FrameLayout, IEnableControl, ICustomTouchEvent
  {
    private const int LayoutResource = 2131427899;

    /// <summary>
    /// Horizontal bias of the trend arrow inside its constraints: 0.23 puts it near the left, 0.77
    /// near the right.
    /// </summary>
    private const float ImageLeftBias = 0.23f;
    private const float ImageRightBias = 0.77f;

    private readonly TradeSide _tradeSide;
    private LayerDrawable _backgroundDisabled;
    private bool _backgroundInitialized;
    private LayerDrawable _backgroundStatic;
    private LayerDrawable _backgroundTrendDown;
    private LayerDrawable _backgroundTrendUp;
    /// <summary>
    /// Null until first read, then cached for the life of this instance.
    /// </summary>
    private bool? _isRightToLeftLanguage;
    private Path _path;
    private Quote? _quote;
    private bool _showMarketSentiments;
    private Color _textDisabledColor;
    private Color _textTrendDownColor;
    private Color _textTrendUpColor;
    private TrendDirection _trendDirection;

    protected abstract int StaticColor { get; }

    protected QuickTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
    {
      // Inflated with attachToRoot true, so the find-by-id properties below resolve against these
      // children.
      LayoutInflater.From(context).NotNull().Inflate(LayoutResource, this, true);
      // The background waits for layout because the path and shapes use the clickable view's width
      // and height.
      ClickableView.LayoutChange += TradeButtonOnLayoutChange;
    }

    public bool ShowMarketSentiments
    {
      get => _showMarketSentiments;
      set
      {
        if (_showMarketSentiments == value)
          return;

        _showMarketSentiments = value;
        UpdateBackground();
      }
    }
    
    private bool IsRightToLeftLanguage => _isRightToLeftLanguage ??= RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>().IsRightToLeftLayout;

    public TrendDirection TrendDirection
    {
      get => _trendDirection;
      // There is no equality check, so every set recolors the view and updates the arrow, even for
      // the same value.
      set
      {
        _trendDirection = value;
        OnTrendDirectionChanged();
      }
    }

    protected TradeSide TradeSide
    {
      get => _tradeSide;
      // This runs in the subclass constructor after the base constructor has inflated the layout,
      // so the child views already exist.
      init
      {
        _tradeSide = value;
        OnTradeSideChanged();
      }
    }

    public Quote? Quote
    {
      get => _quote;
      set
      {
        // Quote is a nullable struct; Equals compares values, so an equal quote does not reformat
        // the price.
        if (Quote.Equals(value))
          return;

        _quote = value;
        OnQuoteChanged();
      }
    }

    public event EventHandler<TouchEventArgs> CustomTouch
    {
      // Subscriptions are forwarded to the inner clickable view, so touches are reported from that
      // child.
      add => ClickableView.Touch += value;
      remove => ClickableView.Touch -= value;
    }

    public override bool Enabled
    {
      get => base.Enabled;
      set
      {
        // The base state is set first because OnEnabledChanged reads Enabled back.
        base.Enabled = value;
        OnEnabledChanged();
      }
    }

    private void AdjustControlsPosition()
    {
      var isBuyButton = TradeSide == TradeSide.Buy;
      AdjustTradeSideConstraintLayoutParameters(isBuyButton);
      AdjustTrendDirectionImageConstraintLayoutParameters(isBuyButton);
      PriceTextView.Gravity = isBuyButton ? GravityFlags.Left | GravityFlags.CenterVertical : GravityFlags.Right | GravityFlags.CenterVertical;
    }

    private void AdjustTrendDirectionImageConstraintLayoutParameters(bool isBuyButton)
    {
      var imageParams = ((ConstraintLayout.LayoutParams)TrendDirectionImageView.LayoutParameters).NotNull();
      // In a left-to-right layout a buy button gets the right bias and a sell button the left;
      // right-to-left swaps them, e.g. a sell button in RTL gets 0.77.
      imageParams.HorizontalBias = IsRightToLeftLanguage ? isBuyButton ? ImageLeftBias : ImageRightBias : isBuyButton ? ImageRightBias : ImageLeftBias;
      TradeSideTextView.RequestLayout();
    }

    private void AdjustTradeSideConstraintLayoutParameters(bool isBuyButton)
    {
      var layoutParams = (ConstraintLayout.LayoutParams)TradeSideTextView.LayoutParameters;
      if (isBuyButton)
      {
        // 0 is ConstraintLayout's parent id: buy anchors its left edge to a sibling and its right
        // edge to the parent, and sell mirrors this.
        layoutParams.NotNull<ConstraintLayout.LayoutParams>().LeftToRight = 2131233243;
        layoutParams.RightToRight = 0;
      }
      else
      {
        layoutParams.NotNull<ConstraintLayout.LayoutParams>().RightToLeft = 2131233243;
        layoutParams.LeftToLeft = 0;
      }

      TradeSideTextView.RequestLayout();
    }

    private void TradeButtonOnLayoutChange(object sender, LayoutChangeEventArgs layoutChangeEventArgs)
    {
      // Only the first layout change builds the drawables; later size changes keep the first path.
      if (_backgroundInitialized)
        return;

      InitializeBackground();
      UpdateBackground();
    }

    private void InitializeBackground()
    {
      if (TradeSide == TradeSide.Buy)
      {
        // Mirroring the clickable view flips the drawn path, so the buy button's cut-out lands
        // top-left instead of top-right.
        ClickableView.ScaleX = -1;
      }

      InitializePath();

      // These are the same attributes the buy and sell buttons use as StaticColor, so a buy
      // button's static background matches its trend-up one.
      var buttonPositiveColor = this.GetMaterialColor(2130903323);
      _backgroundTrendUp = CreateBackgroundDrawable(buttonPositiveColor);

      var buttonNegativeColor = this.GetMaterialColor(2130903302);
      _backgroundTrendDown = CreateBackgroundDrawable(buttonNegativeColor);

      var buttonDisabledBackgroundColor = ButtonColor.GetDisabledButtonBackgroundColor(this);
      _backgroundDisabled = CreateBackgroundDrawable(buttonDisabledBackgroundColor);

      _textTrendUpColor = this.GetMaterialColor(2130903309);
      _textTrendDownColor = this.GetMaterialColor(2130903308);
      _textDisabledColor = ButtonColor.GetDisabledButtonTextBackgroundColor(this);

      _backgroundStatic = CreateBackgroundDrawable(this.GetMaterialColor(StaticColor));

      _backgroundInitialized = true;
    }

    private void UpdateBackground()
    {
      // Disabled takes priority over trend; before the first layout the drawables are still null,
      // so the background is set to null.
      ClickableView.Background = Enabled ? GetButtonPositiveOrNegativeColor() : _backgroundDisabled;
    }

    private Color GetTextColor(bool enabled)
    {
      if (!enabled)
        return _textDisabledColor;

      // Any direction other than Down, including Same, uses the trend-up text color.
      return TrendDirection == TrendDirection.Down ? _textTrendDownColor : _textTrendUpColor;
    }
    
    private LayerDrawable GetButtonPositiveOrNegativeColor()
    {
      // While market sentiments are shown, the side's static color replaces the trend colors.
      if (ShowMarketSentiments)
        return _backgroundStatic;
      
      return TrendDirection != TrendDirection.Down ? _backgroundTrendUp : _backgroundTrendDown;
    }

    private LayerDrawable CreateBackgroundDrawable(Color color)
    {
      return CreateLayerDrawable(CreateBackgroundShapeDrawable(color));
    }

    private ShapeDrawable CreateBackgroundShapeDrawable(Color color)
    {
      var width = ClickableView.Width;
      var height = ClickableView.Height;
      // The 4 dp corner effect rounds every path corner, including the inner corners of the
      // cut-out.
      var cornerRadius = 4.DpToPx();

      // The view's own size is the shape's standard size, so the path maps one to one onto the
      // view's bounds.
      var backgroundShapeDrawable = new ShapeDrawable(new PathShape(_path, width, height));
      backgroundShapeDrawable.Paint.SetPathEffect(new CornerPathEffect(cornerRadius));
      backgroundShapeDrawable.Paint.Color = color;
      backgroundShapeDrawable.Paint.SetStyle(Paint.Style.Fill);

      return backgroundShapeDrawable;
    }

    private static LayerDrawable CreateLayerDrawable(ShapeDrawable shapeDrawable)
    {
      // The resource must be an inset around a layer list or the casts fail; Mutate keeps the
      // layer swap from affecting other users of the resource.
      var drawable = (LayerDrawable) ((InsetDrawable) ContextCompat.GetDrawable(global::Android.App.Application.Context,
        2131165353).Mutate()).Drawable;

      // Only the layer with this id is replaced by the colored shape; the other layers stay as
      // loaded.
      drawable.NotNull<LayerDrawable>().SetDrawableByLayerId(2131232729, shapeDrawable);

      return drawable;
    }

    private void InitializePath()
    {
      var width = ClickableView.Width;
      var height = ClickableView.Height;

      _path = new Path();
      _path.MoveTo(0.0f, 0.0f); //left-top

      // The value goes through DpToPx, so the cut-out is 60 dp deep whatever the height is.
      const int percentToCutOut = 60;

      // The cut-out starts 2 dp left of the middle. E.g. a 200 px wide view at density 1 gives x
      // 98 and y 60, so the path runs 0,0 to 98,0 to 98,60 to 200,60 to 200,height to 0,height.
      var demarcationLineX = width / 2.0f - 2.DpToPx();
      var demarcationLineY = percentToCutOut.DpToPx();
      _path.LineTo(demarcationLineX, 0); //right
      _path.LineTo(demarcationLineX, demarcationLineY); //down
      _path.LineTo(width, demarcationLineY); //right
      _path.LineTo(width, height); //down

      _path.LineTo(0.0f, height); //left

      _path.Close();
    }

    private void OnEnabledChanged()
    {
      var isEnabled = Enabled;
      // The inner clickable view follows this control's state, so it stops taking clicks while
      // disabled.
      ClickableView.Enabled = isEnabled;

      SetTextAndTriangleColors(isEnabled);

      UpdateBackground();
    }

    private void SetTextAndTriangleColors(bool enabled)
    {
      var textColor = GetTextColor(enabled);
      PriceTextView.SetTextColor(textColor);
      TradeSideTextView.SetTextColor(textColor);
      TrendDirectionImageView.SetTint(textColor);
    }

    private void OnTrendDirectionChanged()
    {
      UpdateBackground();
      SetTextAndTriangleColors(Enabled);
      UpdateTrendDirectionImageView();
    }

    private void UpdateTrendDirectionImageView()
    {
      TrendDirectionImageView.Visibility = TrendDirection == TrendDirection.Same ? ViewStates.Gone : ViewStates.Visible;

      // Any direction other than Up, including Down, shows the second image; the image is hidden
      // when the direction is Same.
      TrendDirectionImageView.SetImageResource(TrendDirection == TrendDirection.Up ? 2131165464 : 2131165459);
    }

    private void OnQuoteChanged()
    {
      // The price is rebuilt from the converter's formatted text for the current quote, which may
      // be null.
      PriceTextView.TextFormatted = QuickTradeModeQuoteToFormattedStringConverter.Instance.Convert(Quote);
    }

    protected override void OnAttachedToWindow()
    {
      base.OnAttachedToWindow();
      // Subscribed on attach and removed on detach, so a view that is attached again gets one
      // handler, not two.
      ClickableView.Click += OnTradeButtonClick;
    }

    private void OnTradeButtonClick(object sender, EventArgs eventArgs)
    {
      // The inner click is raised again as this control's own click, so listeners on the button
      // itself fire.
      PerformClick();
    }

    private void OnTradeSideChanged()
    {
      AdjustControlsPosition();

      UpdateTradeSideText();
    }

    public void UpdateTradeSideText()
    {
      var titleText = TradeSide == TradeSide.Buy ? Mobile.LocalizedStrings.MobileStrings.Buy : Mobile.LocalizedStrings.MobileStrings.Sell; 
      TradeSideTextView.Text = MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(titleText);
    }

    /// <summary>
    /// Pads the label to the length of the longer of the two labels with figure spaces, alternating
    /// end and start so the text stays centered.
    /// </summary>
    private static string MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(string titleText)
    {
      var lengthDifference = Math.Max(Mobile.LocalizedStrings.MobileStrings.Buy.Length, Mobile.LocalizedStrings.MobileStrings.Sell.Length) - titleText.Length;
      
      // An odd difference is rounded down so padding comes in pairs, e.g. 3 becomes 2 with one
      // space on each side, and a difference of 1 adds nothing.
      if (lengthDifference % 2 != 0)
        lengthDifference--;
      
      for (var i = 0; i < lengthDifference; i++)
      {
        if (i % 2 == 0)
          titleText += '\u2007';
        else
          titleText = '\u2007' + titleText;
      }

      return titleText;
    }

    protected override void OnDetachedFromWindow()
    {
      ClickableView.Click -= OnTradeButtonClick;
      // This also removes the layout-change handler added in the constructor, along with the click
      // handler.
      ClickableView.LayoutChange -= TradeButtonOnLayoutChange;
      _path?.Dispose();

      base.OnDetachedFromWindow();
    }

    /// <summary>
    /// Each of these properties looks its child up by id on every access; none is cached.
    /// </summary>
    private View ClickableView => FindViewById<View>(2131233238);
    private ImageView TrendDirectionImageView => FindViewById<ImageView>(2131233242);
    private TextView TradeSideTextView => FindViewById<TextView>(2131233241);
    private TextView PriceTextView => FindViewById<TextView>(2131233240);
  }
}
