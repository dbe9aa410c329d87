using System.ComponentModel;
using System.Collections;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// The bottom bar of app shortcuts.
    /// </summary>
    public interface IBottomMenuViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        /// <summary>The <see cref="IBottomMenuAppItemViewModel"/>s shown, in order.</summary>
        IEnumerable VisibleBottomItems { get; }
    }
}
