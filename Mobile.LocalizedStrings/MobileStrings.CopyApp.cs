/*
 * Fixed English titles for the copy app's tabs; each is a static property, so callers read them
 * the way they read the other strings of this class.
 */
namespace Mobile.LocalizedStrings
{
    /// <summary>The copy app's tab titles.</summary>
    public static partial class MobileStrings
    {
        public static string Strategies => "Strategies";
        public static string Favorites => "Favorites";
        public static string Overview => "Overview";
        public static string Description => "Description";
        public static string Performance => "Performance";
    }
}
