/*
 * Wraps a managed object in a Java.Lang.Object, registered under a fixed Java class name, so Java
 * can hold it.
 */
using Android.Runtime;
using Java.Lang;

namespace Mobile.Droid.miriNex.CoreBinding.Platform
{
    [Register("Cirrious.CrossCore.Droid.Views.MvxJavaContainer")]
    public class MvxJavaContainer: Object
    {
        protected MvxJavaContainer(object theObject)
        {
            Object = theObject;
        }

        public object Object { get; }
    }
}
