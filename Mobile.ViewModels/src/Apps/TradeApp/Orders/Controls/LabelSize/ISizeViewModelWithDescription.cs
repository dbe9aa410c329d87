/*
 * Pairs a size entry with the two captions its label shows: the fixed localized word for size, and
 * the size kind's label taken from the entry's values view model.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    /// <summary>The size entry with its caption ("Size") and the kind of size it takes ("Lots").</summary>
    public interface ISizeViewModelWithDescription : INotifyPropertyChanged
    {
        ISizeViewModel SizeViewModel { get; }

        string SizeName { get; }

        string SizeKindDescription { get; }
    }

    public sealed class SizeViewModelWithDescription : NotifyPropertyChangedBase, ISizeViewModelWithDescription
    {
        public SizeViewModelWithDescription(ISizeViewModel sizeViewModel)
        {
            SizeViewModel = sizeViewModel;
        }

        public ISizeViewModel SizeViewModel { get; }

        public string SizeName => Mobile.LocalizedStrings.MobileStrings.Size;

        /// <summary>
        /// Read again on every get, so it follows the entry's current kind; this class raises no
        /// change notice when that label changes.
        /// </summary>
        public string SizeKindDescription => SizeViewModel.SizeValuesViewModel.Label;
    }
}
