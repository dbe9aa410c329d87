using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Flags
{
    /// <summary>
    /// Test screen to reproduce issues of the money slider and the numeric inputs: the value, the
    /// slider's range and the digits are shared by the controls of the screen.
    /// </summary>
    public class ReproduceIssuesViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private decimal? _min;
        private decimal? _max;
        private decimal _value;
        private int _digits = 2;

        public string AnalyticScreenId => nameof(ReproduceIssuesViewModel);

        public decimal? Min
        {
            get => _min;
            set => SetProperty(ref _min, value);
        }

        public decimal? Max
        {
            get => _max;
            set => SetProperty(ref _max, value);
        }

        public decimal Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public int Digits
        {
            get => _digits;
            set => SetProperty(ref _digits, value);
        }
    }
}
