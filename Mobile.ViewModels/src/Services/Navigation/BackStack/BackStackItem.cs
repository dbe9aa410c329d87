using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// A back stack page made by navigation: the view model is known when the page is pushed.
    /// </summary>
    public sealed class BackStackItem : IBackStackItem
    {
        public BackStackItem(string id, object viewModel)
        {
            Id = id;
            ViewModel = viewModel;
            ViewModelType = viewModel.GetType();
        }

        public string Id { get; }

        public Type ViewModelType { get; }

        public object ViewModel { get; }

        // The view model is set when the item is made, so the views read it at once; never raised.
        public event Action ViewModelCreated
        {
            add { }
            remove { }
        }
    }
}
