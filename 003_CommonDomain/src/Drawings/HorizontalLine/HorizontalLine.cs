using System;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Extensions;
using Common.Domain.Drawings.Magnet;
 
namespace Common.Domain.Drawings.HorizontalLine
{
    /// <summary>
    /// Horizontal line in main domain
    /// </summary>
    public class HorizontalLine : MainThreadDrawingBase<HorizontalLineMemento>, IHorizontalLine
    {
        #region Constructors
        public HorizontalLine(HorizontalLineMemento memento, string originalDrawingId)
            : base(memento, originalDrawingId)
        {
        }
        #endregion

        #region IHorizontalLine Members
        /// <summary>
        /// Event raised when Price is changed
        /// </summary>
        public event Action PriceChanged;

        /// <summary>
        /// The price of this horizontal line
        /// </summary>
        public double? Price
        {
            get
            {
                return Memento.Price;
            }
            set
            {
                // Equal values, including null against null, raise no PriceChanged.
                if (Memento.Price == value)
                    return;
                Memento.Price = value;
                // Listeners get no argument and must read Price again.
                PriceChanged.Raise();
            }
        }
        #endregion

        #region DrawingBase Members
        /// <summary>
        /// The kind of drawing
        /// </summary>
        public override DrawingType DrawingType
        {
            get { return DrawingType.HorizontalLine; }
        }
        #endregion
    }
}
