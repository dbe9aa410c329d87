namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>A leverage choice of the account form, shown in the "1:N" form.</summary>
    public sealed class LeverageViewModel
    {
        public LeverageViewModel(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public override string ToString() => "1:" + Value;
    }
}
