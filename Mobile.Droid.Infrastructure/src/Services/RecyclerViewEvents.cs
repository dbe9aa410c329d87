/*
 * Relays scroll changes: RaiseScrollChanged invokes every ScrollChanged subscriber and does
 * nothing when there are none.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services
{
    public class RecyclerViewEvents : IRecyclerViewEvents
    {
        public event Action ScrollChanged;

        public void RaiseScrollChanged()
        {
            ScrollChanged?.Invoke();
        }
    }
}
