using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>
    /// The running application's context, for code that has no view or activity at hand.
    /// </summary>
    public static class ApplicationContext
    {
        public static Context Instance => Application.Context;
    }
}
