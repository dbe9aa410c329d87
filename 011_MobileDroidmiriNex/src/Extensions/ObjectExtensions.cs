/*
 * Converts a .NET value into a Java object: null stays null, string sequences become a Java
 * ArrayList, and everything else becomes its ToString text.
 */
namespace Mobile.Droid.miriNex.Extensions
{
    using Java.Lang;

    public static class ObjectExtensions
    {
        public static Object? ToJavaObject(this object? value)
        {
            if (value == null)
            {
                return null;
            }

            // A plain string is an IEnumerable of char rather than of string, so it skips this
            // branch and takes the ToString path below.
            if (value is System.Collections.Generic.IEnumerable<string> enumerableString)
            {
                var arrayList = new Java.Util.ArrayList();
                foreach (var item in enumerableString)
                {
                    arrayList.Add(item);
                }

                return arrayList;
            }
            
            return value.ToString();
        }
    }
}
