namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    public static class BackStackViewExtensions
    {
        /// <summary>
        /// The view's type with its back stack item (view model type and id), for logs; null gives "<NULL>".
        /// </summary>
        public static string FormatForLog(this IBackStackView view)
        {
            if (view == null)
                return "<NULL>";
            var item = view.BackStackItem;
            return item == null ? view.GetType().Name : $"{view.GetType().Name} ({item.ViewModelType?.Name} #{item.Id})";
        }
    }
}
