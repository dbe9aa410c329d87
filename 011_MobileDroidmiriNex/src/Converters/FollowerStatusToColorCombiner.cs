using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Common.Domain.Copy.Followers;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters;

/// <summary>
/// Colour for a follower's copying status. Started is secondary only while collateral is over;
/// otherwise it uses the plain surface text colour.
/// </summary>
public sealed class FollowerStatusToColorCombiner : ValueCombiner<FollowerStatus, bool, Color>
{
    private readonly View _view;

    public FollowerStatusToColorCombiner(View view) => _view = view;

    protected override Color Convert(FollowerStatus copyingStatus, bool isCollateralOver)
    {
        // Error and a stop in progress use tertiary; an unlisted status throws.
        var resourceId = copyingStatus switch
        {
            FollowerStatus.Started => isCollateralOver ? Resource.Attribute.colorSecondary : Resource.Attribute.colorOnSurface,
            FollowerStatus.Stopped => Resource.Attribute.colorSecondary,
            FollowerStatus.Error => Resource.Attribute.colorTertiary,
            FollowerStatus.Stopping => Resource.Attribute.colorTertiary,
            _ => throw new ArgumentOutOfRangeException()
        };

        return _view.GetMaterialColor(resourceId);
    }
}
