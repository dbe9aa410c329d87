using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Common.Domain.Copy.Followers;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters;

/// <summary>
/// Colour for a follower's copying status. Copying is secondary only while collateral is over;
/// otherwise it uses the plain surface text colour.
/// </summary>
public sealed class FollowerStatusToColorCombiner : ValueCombiner<FollowerStatus, bool, Color>
{
    private readonly View _view;

    public FollowerStatusToColorCombiner(View view) => _view = view;

    protected override Color Convert(FollowerStatus copyingStatus, bool isCollateralOver)
    {
        // Both pause-by-loss-limit and stop-out use tertiary; an unlisted status throws.
        var resourceId = copyingStatus switch
        {
            FollowerStatus.Copying => isCollateralOver ? Resource.Attribute.colorSecondary : Resource.Attribute.colorOnSurface,
            FollowerStatus.Paused => Resource.Attribute.colorSecondary,
            FollowerStatus.PausedByLossLimit => Resource.Attribute.colorTertiary,
            FollowerStatus.StopOutReached => Resource.Attribute.colorTertiary,
            _ => throw new ArgumentOutOfRangeException()
        };

        return _view.GetMaterialColor(resourceId);
    }
}
