/*
 * Chooses a color resource id for a follower's copying status, combining the status with a
 * collateral flag. One shared instance serves all bindings.
 */
using Common.Domain.Copy.Followers;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using System;

namespace Mobile.Droid.miriNex.Converters
{
  public sealed class FollowerStatusToResourceColorIdCombiner : ValueCombiner<FollowerStatus, bool, int>
  {
    public static readonly FollowerStatusToResourceColorIdCombiner Instance = new FollowerStatusToResourceColorIdCombiner();

    private FollowerStatusToResourceColorIdCombiner()
    {
    }

    protected override int Convert(
      FollowerStatus copyingStatus,
      bool isCollateralOver)
    {
      // Only Started depends on the flag; the stopped statuses ignore it.
      switch (copyingStatus)
      {
        case FollowerStatus.Started:
          // For Started, a true flag gives the normal copying color and a false flag gives the
          // warning color.
          return isCollateralOver ? 
            Resource.Color.CopyingStatus_Copying : 
            Resource.Color.CopyingStatus_CopyingWarning;
        case FollowerStatus.Stopped:
          // Stopped reuses the same color as a Started follower whose flag is true.
          return Resource.Color.CopyingStatus_Copying;
        // Error and Stopping fall through to share the paused color.
        case FollowerStatus.Error:
        case FollowerStatus.Stopping:
          return Resource.Color.CopyingStatus_Paused;
        default:
          // Any status not listed above, such as a cast out-of-range number, throws instead of
          // picking a color.
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
