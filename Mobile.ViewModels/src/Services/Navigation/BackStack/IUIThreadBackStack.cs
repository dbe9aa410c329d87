using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The navigation back stack as seen on the UI thread, bottom first; Changed is raised after
    /// each change.
    /// </summary>
    public interface IUIThreadBackStack
    {
        IReadOnlyList<IBackStackItem> BackStack { get; }

        event Action Changed;
    }
}
