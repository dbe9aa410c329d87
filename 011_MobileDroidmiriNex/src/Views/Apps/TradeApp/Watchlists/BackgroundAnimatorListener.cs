/*
 * Swaps a TextView between two looks over an Animator's life. The animated text appearance and
 * background are applied when the animation starts, and the normal pair is put back when it ends
 * or is cancelled. All four values are resource ids fixed at construction, so the listener keeps
 * no other state.
 */
using Android.Animation;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class BackgroundAnimatorListener : AnimatorListenerAdapter
{
    private readonly int _animatedBackgroundId;
    private readonly int _animatedFontId;
    private readonly int _normalBackgroundId;
    private readonly int _normalFontId;
    private readonly TextView _textView;

    public BackgroundAnimatorListener(TextView textView, int normalFontId, int normalBackgroundId, int animatedFontId, int animatedBackgroundId)
    {
        _textView = textView;
        _normalFontId = normalFontId;
        _normalBackgroundId = normalBackgroundId;
        _animatedFontId = animatedFontId;
        _animatedBackgroundId = animatedBackgroundId;
    }

    private void SetAnimatedTheme()
    {
        _textView.SetTextAppearanceCompat(_textView.Context, _animatedFontId);
        _textView.SetBackgroundResource(_animatedBackgroundId);
    }

    private void ResetThemeToNormalState()
    {
        _textView.SetTextAppearanceCompat(_textView.Context, _normalFontId);
        _textView.SetBackgroundResource(_normalBackgroundId);
    }

    public override void OnAnimationStart(Animator animation)
    {
        SetAnimatedTheme();
        base.OnAnimationStart(animation);
    }

    public override void OnAnimationEnd(Animator animation)
    {
        ResetThemeToNormalState();
        base.OnAnimationEnd(animation);
    }

    /// <summary>
    /// Android also calls OnAnimationEnd after a cancel, so the normal resources are applied twice,
    /// which just sets the same values again.
    /// </summary>
    public override void OnAnimationCancel(Animator animation)
    {
        ResetThemeToNormalState();
        base.OnAnimationCancel(animation);
    }
}
