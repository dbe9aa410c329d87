/*
 * Draws the label that sits on a BBSP level line: a horizontal strip of margins and texts, filled
 * with the level type's colour and placed at the pixel height of its price. LevelType rebuilds the
 * drawable item list, while Title and Pips only change the text of two DrawableText objects that
 * every rebuilt list reuses, so a redraw is enough. Price changes and the panel context's
 * transformation event both recompute the Y position, and a tap inside the last drawn rectangle
 * runs the bound command.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.Attributes;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    [Register("ctrader.BbspLineDetailsView")]
    public class BbspLineDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
    {
        private readonly DrawableText _pipsText;
        private readonly DrawableText _titleText;
        private IMobileCommand _tapCommand;
        private BbspLevelType _levelType;
        private IPanelContext _panelContext;

        public BbspLineDetailsView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            _pipsText = DrawableTextFactory.Create(Resource.Color.chart_pending_order_body, TextBoundsCache);
            _titleText = DrawableTextFactory.Create(Resource.Color.chart_pending_order_body, TextBoundsCache);
        }

        [CanBeNull]
        public IMobileCommand TapCommand
        {
            get { return _tapCommand; }
            [UsedImplicitly]
            set { _tapCommand = value; }
        }

        [SetToNullAfterBinding]
        [CanBeNull]
        public IPanelContext PanelContext
        {
            get { return _panelContext; }
            [UsedImplicitly]
            set
            {
                // Unsubscribing from the previous context first keeps the view from staying
                // registered with an old context; a null value leaves it registered with none.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                Invalidate();
            }
        }

        public BbspLevelType LevelType
        {
            get { return _levelType; }
            [UsedImplicitly]
            set
            {
                _levelType = value;

                // The item list depends on whether the type is Resistance, so it has to be
                // rebuilt; the fill colour also follows the type through GetFillPaint.
                RecreateDrawableItems();

                Invalidate();
            }
        }

        public string Title
        {
            get { return _titleText.Text; }
            set
            {
                // The same _titleText instance sits in the current item list, so setting its text
                // and invalidating is enough to show it.
                _titleText.Text = value;
                Invalidate();
            }
        }

        public string Pips
        {
            get { return _pipsText.Text; }
            set
            {
                _pipsText.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called through the price transformation event this view subscribes to in the
        /// PanelContext setter.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdateY();
        }

        private void RecreateDrawableItems()
        {
            DrawableItems = CreateDrawableItems(Resources);
        }

        protected override IDrawableItem[] CreateDrawableItems([CanBeNull] Resources resources)
        {
            // Without resources the items can't have ApplyResources called on them, so an empty
            // list is returned.
            if (resources == null)
            {
                return Array.Empty<IDrawableItem>();
            }

            // Only Resistance shows the pips: it gets seven items (margin, title, margin,
            // separator, small margin, pips, margin), and every other type gets three (margin,
            // title, margin).
            if (_levelType == BbspLevelType.Resistance)
            {
                return CreateDrawableItemsWithPips(resources);
            }

            return CreateDrawableItemsWithoutPips(resources);
        }

        private IDrawableItem[] CreateDrawableItemsWithPips(Resources resources)
        {
            return new IDrawableItem[]
                   {
                       MarginFactory.CreateStandard()
                                    .ApplyResources(resources),

                       _titleText.ApplyResources(resources),

                       MarginFactory.CreateStandard()
                                    .ApplyResources(resources),

                       DrawableSeparatorFactory.CreateForEntryPrice()
                                               .ApplyResources(resources),

                       MarginFactory.CreateSmall()
                                    .ApplyResources(resources),

                       _pipsText.ApplyResources(resources),

                       MarginFactory.CreateStandard()
                                    .ApplyResources(resources)
                   };
        }

        private IDrawableItem[] CreateDrawableItemsWithoutPips(Resources resources)
        {
            return new IDrawableItem[]
                   {
                       MarginFactory.CreateStandard()
                                    .ApplyResources(resources),

                       _titleText.ApplyResources(resources),

                       MarginFactory.CreateStandard()
                                    .ApplyResources(resources)
                   };
        }

        protected override Paint GetFillPaint()
        {
            // The fill paint is fetched from the shared paint cache by the colour the level type
            // maps to.
            var fillColor = _levelType.ToColor(this);
            return PaintCache.Instance.GetImmutableFillPaint(fillColor);
        }

        protected override Paint GetRectangleStrokePaint()
        {
            // No stroke paint is supplied, so the base class receives null for the rectangle
            // outline.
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
            // -1 is what gets passed to SetPositionY when there is no panel context or it has no Y
            // transformation.
            var result = -1f;

            var yTransformation = PanelContext?.YTransformation;
            if (yTransformation == null)
            {
                return result;
            }

            result = (float) yTransformation.GetPixelByPrice(Price);
            return result;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
            {
                return base.OnTouchEvent(e);
            }

            var x = e.GetX();
            var y = e.GetY();

            // Hit testing uses the rectangle bounds from the most recent draw against the event's
            // GetX and GetY coordinates.
            if (RectangleDrawResult.Bounds.Contains(x, y))
            {
                var tapCommand = TapCommand;
                if (tapCommand != null && tapCommand.CanExecute())
                {
                    tapCommand.Execute();
                }
            }

            // The base handler's result is returned whether or not the command ran, so running the
            // command does not by itself consume the event.
            return base.OnTouchEvent(e);
        }
    }
}
