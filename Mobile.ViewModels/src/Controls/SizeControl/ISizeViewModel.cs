using System;
using System.ComponentModel;
using Common.Domain.Sizes;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>The size entry of an order: the value in lots and the domain size it stands for.</summary>
    public interface ISizeViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        SizeValuesViewModel SizeValuesViewModel { get; }

        bool IsLimitedRiskAccount { get; }

        /// <summary>The size to send, or null while the entry is not valid.</summary>
        Size Size { get; }

        event Action SizeChanged;
    }
}
