using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
    /// <summary>Whoever asked for a colour; told the picked colour when the picker applies it.</summary>
    public interface IColorOwner
    {
        void SetColorThreadSafe(Argb argb);
    }

    /// <summary>Opens the colour picker for an owner, starting at its current colour.</summary>
    public interface IColorSelectionService
    {
        void ShowColorPalette(IColorOwner owner, Argb argb);
    }
}
