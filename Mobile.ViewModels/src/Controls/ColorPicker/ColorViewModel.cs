/*
 * A palette swatch: it holds a fixed colour and a selection flag, and its command hands that
 * colour to the callback supplied by the owning picker.
 */
using System;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public sealed class ColorViewModel : NotifyPropertyChangedBase, IColorViewModel
    {
        private bool _isSelected;

        public ColorViewModel(Argb argb, Action<Argb> select)
        {
            Argb = argb;
            // Argb is fixed at construction, so the callback always receives this swatch's colour.
            SelectCommand = new MobileCommand(() => select(Argb));
        }

        public Argb Argb { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand SelectCommand { get; }
    }
}
