/*
 * Holds the latest crosshair position: a bar index, a price and a panel id. Each Update or
 * Deactivate call raises Updated so listeners can redraw.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Chart.Crosshair
{
    internal class CrosshairModel : ICrosshairModel
    {
        public event Action Updated;
        public bool IsActive { get; private set; }
        public int XIndex { get; private set; }
        public double Price { get; private set; }
        public string PanelId { get; private set; }

        public void Update(int xIndex, double price, string panelId)
        {
            IsActive = true;
            XIndex = xIndex;
            Price = price;
            PanelId = panelId;
            Updated.Raise();
        }

        /// <summary>
        /// Only IsActive is cleared. XIndex, Price and PanelId keep their last values, so readers
        /// should check IsActive first.
        /// </summary>
        public void Deactivate()
        {
            IsActive = false;
            Updated.Raise();
        }
    }
}
