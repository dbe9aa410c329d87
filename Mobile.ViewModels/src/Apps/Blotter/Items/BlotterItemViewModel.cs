using System;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>An event of the blotter; its type picks the card that shows it.</summary>
    public interface IBlotterItemViewModel
    {
        IBlotterItem Item { get; }

        BlotterItemType ItemType { get; }

        DateTime UtcItemTime { get; }
    }

    /// <summary>The view model of a blotter event; it tells its card when the event is updated.</summary>
    public class BlotterItemViewModel : NotifyPropertyChangedBase, IBlotterItemViewModel
    {
        public BlotterItemViewModel(IBlotterItem item)
        {
            Item = item;
            item.Updated += () => RaisePropertyChanged(string.Empty);
        }

        public IBlotterItem Item { get; }

        public BlotterItemType ItemType => Item.ItemType;

        public DateTime UtcItemTime => Item.UtcItemTime;
    }
}
