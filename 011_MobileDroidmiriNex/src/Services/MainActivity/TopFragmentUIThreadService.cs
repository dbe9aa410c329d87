/*
 * Returns the fragment now held in the main activity's fragment_holder container as an
 * IFragmentWithDataContext. It returns null when there is no main activity or the activity is not
 * a FragmentActivity, and it must be called on the UI thread.
 */
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Services.MainActivity
{
    public class TopFragmentUIThreadService : ITopFragmentUIThreadService
    {
        private readonly IUIThreadMainActivityProvider _mainActivityUIThreadService;

        public TopFragmentUIThreadService(IUIThreadMainActivityProvider mainActivityUIThreadService)
        {
            _mainActivityUIThreadService = mainActivityUIThreadService;
        }

        public IFragmentWithDataContext TopFragment
        {
            get
            {
                ThreadAssert.IsUI();
                var fragmentManager = _mainActivityUIThreadService.MainActivity as FragmentActivity;
                // When several fragments share the container, FindFragmentById returns the most
                // recently added one.
                return fragmentManager?.SupportFragmentManager.FindFragmentById(Resource.Id.fragment_holder).CastTo<IFragmentWithDataContext>();
            }
        }
    }
}
