using System.ComponentModel;
using Core.Binding.Core;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    /// <summary>A colour swatch: its colour, whether it is the picked one, and the command that picks it.</summary>
    public interface IColorViewModel : INotifyPropertyChanged
    {
        Argb Argb { get; }
        bool IsSelected { get; }
        IMobileCommand SelectCommand { get; }
    }
}
