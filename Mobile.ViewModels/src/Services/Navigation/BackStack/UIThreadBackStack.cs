using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The back stack as the UI thread sees it; navigation replaces it with Update after each change.
    /// </summary>
    public class UIThreadBackStack : IUIThreadBackStack
    {
        public IReadOnlyList<IBackStackItem> BackStack { get; private set; } = Array.Empty<IBackStackItem>();

        public event Action Changed;

        public void Update(IReadOnlyList<IBackStackItem> backStack)
        {
            BackStack = backStack;
            Changed?.Invoke();
        }
    }
}
