/*
 * The four directions a swipe can take.
 */
namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
	public enum SwipeDirection
	{
		Left,
		Right,
		Up,
		Down
	}
}
