namespace Mobile.LocalizedStrings
{
    /// <summary>Texts that are the same in every language (id formats).</summary>
    public static class UniversalStrings
    {
        /// <summary>A deal's id as the lists show it: "DID" and the number.</summary>
        public static string DID0 => "DID{0}";
    }
}
