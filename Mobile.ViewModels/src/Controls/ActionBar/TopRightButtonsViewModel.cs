/*
 * Holds the action bar's icon buttons in a UI-thread collection and replaces its contents only
 * when a different sequence of items is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>The action bar's icon buttons: those of the top page's selected tab.</summary>
    public sealed class TopRightButtonsViewModel : NotifyPropertyChangedBase, ITopRightButtonsViewModel
    {
        private readonly UIThreadCollection<IToolbarItemViewModel> _items = new UIThreadCollection<IToolbarItemViewModel>();

        public IEnumerable TabToolbarItemViewModelUIThreadCollection => _items;

        public void Show(IEnumerable<IToolbarItemViewModel> items)
        {
            // A null list is treated as empty, so the bar's buttons are cleared.
            var shown = items?.ToList() ?? new List<IToolbarItemViewModel>();
            // The same items in the same order cause no change. Otherwise the collection is
            // cleared and refilled in the new order.
            if (shown.SequenceEqual(_items))
                return;
            _items.Clear();
            foreach (var item in shown)
                _items.Add(item);
        }
    }
}
