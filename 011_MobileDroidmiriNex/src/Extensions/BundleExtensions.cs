using System.Collections.Generic;
using Android.OS;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BundleExtensions
    {
        /// <summary>
        /// Returns the original bundle if it has values else returns Null
        /// </summary>
        /// <param name="savedInstanceState">The saved instance state.</param>
        /// <returns></returns>
        public static Bundle NullifyIfEmpty(this Bundle savedInstanceState) =>
            (savedInstanceState == null) || (savedInstanceState.IsEmpty) ? null : savedInstanceState;

        /// <summary>
        /// Each entry is stored as a string extra under its key. A null dictionary makes the
        /// foreach throw NullReferenceException.
        /// </summary>
        public static Bundle ToBundle(this Dictionary<string, string> dictionary)
        {
            var bundle = new Bundle();
            foreach (var (key, value) in dictionary) 
                bundle.PutString(key, value);
            return bundle;
        }
    }
}
