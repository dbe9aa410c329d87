/*
 * An animation that moves a view horizontally and resizes its width in step, keeping it pinned to
 * the bottom of the parent layout. Start position and width are captured when the animation is
 * built, and each frame interpolates between those and the targets.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine.SelectedTabUnderline
{
  public class SelectedTabUnderlineAnimation : Animation
  {
    private readonly int _newWidth;
    private readonly float _newX;
    private readonly int _originalWidth;
    private readonly float _originalX;
    private readonly LinearLayout _parent;
    private readonly View _view;

    public SelectedTabUnderlineAnimation(View view, LinearLayout parent,
      float newX, int newWidth)
    {
      _view = view;
      _parent = parent;
      _newX = newX;
      _newWidth = newWidth;

      _originalX = view.GetX();
      _originalWidth = view.Width;
    }

    /// <summary>
    /// Returns true because each frame changes the view's position and layout size.
    /// </summary>
    public override bool WillChangeBounds() => true;

    protected override void ApplyTransformation(float interpolatedTime, Transformation? transformation)
    {
      // For example, from x 100 toward 300 at interpolatedTime 0.5, the offset is 200 × 0.5 = 100,
      // giving 200. The offset is cast to int, so the view moves in whole pixels.
      _view.SetX(_originalX + (int)((_newX - _originalX) * interpolatedTime));
      // Recomputed every frame so the view stays flush with the bottom edge even if either height
      // changes.
      _view.SetY(_parent.Height - _view.Height);

      // A new FrameLayout.LayoutParams is assigned each frame with the interpolated width and the
      // current height.
      var layoutParams = new FrameLayout.LayoutParams(_originalWidth + (int)((_newWidth - _originalWidth) * interpolatedTime), _view.Height);
      _view.LayoutParameters = layoutParams;
    }
  }
}
