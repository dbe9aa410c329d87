/*
 * Converts between booleans and view visibility states.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewStatesExtensions
    {
        /// <summary>
        /// Returns true only for Visible; both Invisible and Gone give false.
        /// </summary>
        public static bool ToBoolean(this ViewStates viewState) => viewState == ViewStates.Visible;
        
        /// <summary>
        /// False gives Gone, which frees the view's space. ToVisibleOrInvisible gives Invisible,
        /// which keeps the space.
        /// </summary>
        public static ViewStates ToViewState(this bool isVisible) => isVisible ? ViewStates.Visible : ViewStates.Gone;
        
        public static ViewStates ToVisibleOrInvisible(this bool isVisible) => isVisible ? ViewStates.Visible : ViewStates.Invisible;
        
        /// <summary>
        /// True gives Gone.
        /// </summary>
        public static ViewStates ToInvertedViewState(this bool isGone) => isGone ? ViewStates.Gone : ViewStates.Visible;
    }
}
