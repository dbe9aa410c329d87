/*
 * Draws a rounded badge that holds a "TARGET" label, a separator and the pips text, fills it with
 * a color derived from the level type, and keeps it at the pixel row of the level's price. The
 * panel context supplies the price-to-pixel transformation and calls OnYTransformationChanged when
 * that transformation changes. A price change from the base calls OnPriceChanged. Both paths
 * recompute Y. A touch inside the last drawn rectangle runs SelectCommand.
 */
using System.Drawing;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Core.Binding.Attributes;
using Core.Binding.Core;


namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    [global::Android.Runtime.Register("mirinex.TradingCentralTargetLineDetailsView")]
    public class TradingCentralTargetLineDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
    {
        /// <summary>
        /// This object is created once and kept, so the Pips setter can change its text without
        /// rebuilding the drawable items array.
        /// </summary>
        private readonly DrawableText _drawablePips;
        
        private readonly DrawableText _drawableTargetText;
        
        private IPanelContext _panelContext;
        
        private TradingCentralLevelType _tradingCentralLevelType;
        
        public TradingCentralTargetLineDetailsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            _drawableTargetText = DrawableTextFactory.Create(Resource.Color.grayColor, TextBoundsCache);
            _drawableTargetText.Text = "Target".ToUpper();
            
            _drawablePips = DrawableTextFactory.Create(Resource.Color.grayColor, TextBoundsCache);
        }   
        
        public IMobileCommand SelectCommand { get; [UsedImplicitly] set; }
        
        [SetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            [UsedImplicitly]
            set
            {
                // The view unsubscribes from the old context before it switches, so it is never
                // registered with two contexts at once. A null value just leaves it unsubscribed.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);

                _panelContext = value;

                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }
        
        public TradingCentralLevelType TradingCentralLevelType
        {
            get => _tradingCentralLevelType;
            [UsedImplicitly]
            set
            {
                // GetFillPaint derives the badge color from this type, so the view has to redraw
                // when the type changes.
                _tradingCentralLevelType = value;
                Invalidate();
            }
        }
        
        public string Pips
        {
            get => _drawablePips.Text;
            set
            {
                _drawablePips.Text = value;
                Invalidate();
            }
        }

        public void OnYTransformationChanged()
        {
            UpdateY();
        }

        /// <summary>
        /// The order of this array is the left-to-right drawing order: margin, label, margin,
        /// separator, small margin, pips, margin.
        /// </summary>
        protected override IDrawableItem[] CreateDrawableItems(Android.Content.Res.Resources resources)
        {
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableTargetText.ApplyResources(resources),

                MarginFactory.CreateStandard().ApplyResources(resources),

                DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),

                MarginFactory.CreateSmall().ApplyResources(resources),
                _drawablePips.ApplyResources(resources),

                MarginFactory.CreateStandard().ApplyResources(resources)
            };
        }
        
        protected override Paint GetFillPaint()
        {
            var levelColor = TradingCentralLevelType.ToColor(this);
            
            return PaintCache.Instance.GetImmutableFillPaint(levelColor);
        }

        protected override Paint GetRectangleStrokePaint()
        {
            // With a null stroke paint, RectangleDrawer draws no outline and uses a stroke width
            // of 0.
            return null;
        }

        protected override void OnPriceChanged()
        {
            UpdateY();
        }

        private void UpdateY()
        {
            SetPositionY(GetPriceInPixel());
        }

        private float GetPriceInPixel()
        {
            // The view returns -1 when there is no panel context yet or the context has no
            // YTransformation.
            var pixelY = -1.0f;
            
            var yTransformation = PanelContext?.YTransformation;

            if (yTransformation == null)
            {
                return pixelY;
            }

            pixelY = (float) yTransformation.GetPixelByPrice(Price);
            
            return pixelY;
        }
        
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
            {
                return base.OnTouchEvent(e);
            }

            var x = e.GetX();
            var y = e.GetY();
            
            // The command runs on any touch action inside the bounds, not only on release, and
            // only if CanExecute returns true.
            if (RectangleDrawResult.Bounds.Contains(x, y))
            {
                var selectCommand = SelectCommand;
                
                if (selectCommand != null)
                {
                    if (selectCommand.CanExecute())
                    {
                        selectCommand.Execute();
                    }
                }
            }
            
            // The base receives the event whether or not the command ran, and its return value is
            // what this method returns.
            return base.OnTouchEvent(e);
        }
    }
}
