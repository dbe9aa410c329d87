using System;
using System.Reflection;
using Core.Binding.Bindings.Target;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.CoreBinding
{
    /// <summary>
    /// Property binding that checks the Android peer of the target before every write.
    /// </summary>
    public sealed class MvxAndroidWithEventPropertyInfoTargetBinding : MvxWithEventPropertyInfoTargetBinding
    {
        public MvxAndroidWithEventPropertyInfoTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(
            target,
            targetPropertyInfo)
        {
        }

        /// <summary>
        /// When the target's Java peer is already disposed, the value is dropped rather than
        /// written, because setting it would touch a released Java object.
        /// </summary>
        protected override bool ShouldSkipSetValueForPlatformSpecificReasons(object target, object value)
        {
            // https://github.com/MvvmCross/MvvmCross/issues/3233
            // according to https://github.com/MvvmCross/MvvmCross/issues/3233#issuecomment-839779081
            // the best and fastest identifier will be to check if a IJavaObject Handle == IntPtr.Zero (null pointers in C# are zero)
            return target.IsDisposedByAndroid();
        }
    }
}
