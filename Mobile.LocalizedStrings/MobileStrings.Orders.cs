namespace Mobile.LocalizedStrings
{
    /// <summary>The order screens' strings.</summary>
    public static partial class MobileStrings
    {
        public static string Orders => "Orders";
    }
}
