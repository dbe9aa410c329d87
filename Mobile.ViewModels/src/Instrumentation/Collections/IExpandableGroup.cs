using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>A group row of an expandable list (an indicator with its parameters, a drawing with its settings).</summary>
    public interface IExpandableGroup : IExpandableGroup<object>
    {
    }

    /// <summary>A row that holds rows of its own, shown below it while it is expanded.</summary>
    public interface IExpandableGroup<T> : INotifyPropertyChanged
    {
        bool IsExpanded { get; }
        IList<T> Children { get; }
    }
}
