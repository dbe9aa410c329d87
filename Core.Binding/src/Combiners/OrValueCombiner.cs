namespace Core.Binding.Combiners
{
    /// <summary>True when either value is true.</summary>
    public sealed class OrValueCombiner : ValueCombiner<bool, bool, bool>
    {
        protected override bool Convert(bool value1, bool value2) => value1 || value2;
    }
}
