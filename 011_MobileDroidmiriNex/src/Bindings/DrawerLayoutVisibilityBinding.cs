/*
 * Keeps a nullable open/closed flag in sync with a drawer layout in both directions. The drawer's
 * open and close events report true or false back to the source. An incoming true opens the
 * start-side drawer, false closes the drawers, and null leaves the drawer as it is.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class DrawerLayoutVisibilityBinding : MvxAndroidTargetBinding<DrawerLayout, bool?>
    {
        public DrawerLayoutVisibilityBinding(DrawerLayout target) : base(target)
        {
            target.DrawerOpened += OnDrawerOpened;
            target.DrawerClosed += OnDrawerClosed;
        }

        private void OnDrawerClosed(object sender, DrawerLayout.DrawerClosedEventArgs drawerClosedEventArgs)
        {
            FireValueChanged(false);
        }

        private void OnDrawerOpened(object sender, DrawerLayout.DrawerOpenedEventArgs drawerOpenedEventArgs)
        {
            FireValueChanged(true);
        }

        protected override void SetValueImpl(DrawerLayout sideMenu, bool? value)
        {
            if (value == null)
            {
                return;
            }

            if (value.Value)
            {
                sideMenu.OpenDrawer(GravityCompat.Start);
            }
            else
            {
                // CloseDrawers closes any open drawer, not only the start one, so false also hides
                // an end-side drawer.
                sideMenu.CloseDrawers();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Target may already be gone at this point, so the handlers are removed only while
                // it still exists.
                var target = Target;
                if (target != null)
                {
                    target.DrawerOpened -= OnDrawerOpened;
                    target.DrawerClosed -= OnDrawerClosed;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
