using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    /// <summary>A view model the views bind to (it tells them when its properties change).</summary>
    public interface IViewModel : INotifyPropertyChanged
    {
    }
}
