/*
 * Crosshair position as bar index, price and panel id, which Update sets together; Deactivate and
 * IsActive govern whether it is active.
 */
using System;

namespace Common.Domain.Chart.Crosshair
{
    public interface ICrosshairModel
    {
        bool IsActive { get; }
        int XIndex { get; }
        double Price { get; }
        string PanelId { get; }

        void Update(int xIndex, double price, string panelId);

        event Action Updated;

        void Deactivate();
    }
}
