using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    /// <summary>
    /// The binding context the app's activities, fragments and views own: the Android binding
    /// context, inflating through the owner's layout inflater.
    /// </summary>
    public class BindingContext : MvxAndroidBindingContext
    {
        public BindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(layoutInflaterHolder, source)
        {
        }
    }
}
