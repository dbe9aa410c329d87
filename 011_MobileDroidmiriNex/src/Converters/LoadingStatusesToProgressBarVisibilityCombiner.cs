/*
 * Shows a progress bar while either of two loading flags is true. It hides the bar as Gone only
 * when both flags are false.
 */
using Android.Views;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Converters;

public sealed class LoadingStatusesToProgressBarVisibilityCombiner : ValueCombiner<bool, bool, ViewStates>
{
    public static readonly LoadingStatusesToProgressBarVisibilityCombiner Instance = new();

    private LoadingStatusesToProgressBarVisibilityCombiner()
    {
    }

    protected override ViewStates Convert(bool isLoading1, bool isLoading2) =>
        isLoading1 || isLoading2 ? ViewStates.Visible : ViewStates.Gone;
}
