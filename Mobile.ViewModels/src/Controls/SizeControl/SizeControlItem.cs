namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>A preset size in the size drop-down; a disabled one is above the symbol's maximum.</summary>
    public sealed class SizeControlItem
    {
        public SizeControlItem(decimal displayValue, bool isDisabled)
        {
            DisplayValue = displayValue;
            IsDisabled = isDisabled;
        }

        public decimal DisplayValue { get; }

        public bool IsDisabled { get; }

        public override string ToString() => DisplayValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
