using Android.Runtime;

namespace Mobile.Droid.miriNex.CoreBinding.Platform
{
    /// <summary>
    /// Introduced to allow us to have <see cref="MvxReplaceableJavaContainer"/> in constructor
    /// Otherwise Android can crash on virtual calls to constructor
    /// In particular see http://developer.xamarin.com/recipes/android/resources/jni/call_a_java_method_from_c%23/
    ///
    /// Refer to: https://github.com/MvvmCross/MvvmCross/blob/c5fd196ceec8fed848951775f2fae29247674fbd/CoreCode/PlatformSpecific/Android/Views/MvxNotifyPropertyChangedListenerHolder.cs#L18
    /// </summary>
    [Register("TrakEM.Android.Mvx.CrossCore.Platform.MvxReplaceableJavaContainer")]
    public class MvxReplaceableJavaContainer : Java.Lang.Object
    {
        /// <summary>
        /// Settable, so the wrapped value can be swapped while the same Java peer is kept.
        /// </summary>
        public object Object { get; set; }

        public override string ToString()
        {
            // A null Object gives an empty string, never null.
            return Object?.ToString() ?? string.Empty;
        }
    }
}
