/*
 * Keeps a horizontal price line at the pixel row of its price. Whenever the panel context, its
 * price transformation or the price changes, it recomputes the row and passes it to SetPositionY.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    [Register("mirinex.PriceLineView")]
    public class PriceLineView : PixelPriceLineView, IPriceTransformationChangedListener
    {
        private IPanelContext _panelContext;

        public PriceLineView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        [SetToNullAfterBinding]
        public override IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                // Moves the price-transformation listener from the old panel context to the new
                // one and repositions the line right away.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                UpdatePriceInPixel();
            }
        }

        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            SetPositionY(priceInPixel);
        }

        protected override void OnPriceChanged()
        {
            // The base handler runs first, then the line is moved to the pixel row for the new
            // price.
            base.OnPriceChanged();
            UpdatePriceInPixel();
        }
        
        /// <summary>
        /// Returns -1 when there is no transformation or no price, so SetPositionY receives -1
        /// rather than a real row.
        /// </summary>
        private float GetPriceInPixel()
        {
            var transformation = PanelContext?.YTransformation;
            if (transformation == null || !Price.HasValue)
            {
                return -1f;
            }

            return (float)transformation.GetPixelByPrice(Price.Value);
        }
    }
}
