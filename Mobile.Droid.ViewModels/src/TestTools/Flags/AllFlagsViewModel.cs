using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>Test screen that shows every country flag; the view fills it from the flag resources.</summary>
    public class AllFlagsViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public string AnalyticScreenId => nameof(AllFlagsViewModel);
    }
}
