using System.ComponentModel;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>A protection (stop loss or take profit) switched on or off and entered as a distance in pips.</summary>
    public interface IProtectionViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        decimal PipsValue { get; set; }

        decimal PipsDefaultValue { get; }
    }
}
