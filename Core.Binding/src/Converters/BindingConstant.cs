namespace Core.Binding.Converters
{
    public static class BindingConstant
    {
        /// <summary>
        /// "No value": the source path is broken or a converter cannot take the value. Towards the
        /// view the binding then uses its fallback; towards the view model nothing is written.
        /// </summary>
        public static readonly object UnsetValue = new object();
    }
}
