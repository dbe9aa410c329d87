/*
 * Lets the start and end callbacks of a ViewPropertyAnimator take C# delegates, wrapping each in a
 * Java Runnable and returning the same animator for chaining.
 */
using Android.Content.Res;
using Android.Views;
using Java.Lang;
using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewPropertyAnimatorExtensions
    {
        public static ViewPropertyAnimator WithStartAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
        {
            // A null action leaves the animator unchanged.
            if (action != null)
            {
                // Passing a Runnable selects the animator's own overload rather than this
                // extension, so the call does not recurse.
                viewPropertyAnimator.WithStartAction(new global::Java.Lang.Runnable(action));
            }

            return viewPropertyAnimator;
        }

        public static ViewPropertyAnimator WithEndAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
        {
            if (action != null)
            {
                viewPropertyAnimator.WithEndAction(new global::Java.Lang.Runnable(action));
            }

            return viewPropertyAnimator;
        }
    }
}
