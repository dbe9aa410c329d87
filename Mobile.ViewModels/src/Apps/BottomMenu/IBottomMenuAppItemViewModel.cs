using System.ComponentModel;
using Common.Domain.Services.App;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>One app shortcut of the bottom bar.</summary>
    public interface IBottomMenuAppItemViewModel : INotifyPropertyChanged
    {
        AppKind AppKind { get; }

        string Caption { get; }

        bool IsSelected { get; }

        /// <summary>The badge text, or null for no badge.</summary>
        string BadgeValue { get; }

        IMobileCommand Command { get; }
    }
}
