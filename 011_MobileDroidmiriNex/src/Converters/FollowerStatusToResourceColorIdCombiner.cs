using Common.Domain.Copy.Followers;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using System;

namespace Mobile.Droid.miriNex.Converters
{
  /// <summary>
  /// Chooses a colour resource from a follower's copying status and whether the collateral is over.
  /// </summary>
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
      // Only Copying depends on the flag; the paused statuses ignore it.
      switch (copyingStatus)
      {
        case FollowerStatus.Copying:
          return isCollateralOver ? 
            Resource.Color.CopyingStatus_Copying : 
            Resource.Color.CopyingStatus_CopyingWarning;
        case FollowerStatus.Paused:
          return Resource.Color.CopyingStatus_Copying;
        case FollowerStatus.Paused_AutoStopout:
        case FollowerStatus.Paused_TraderStoppedCopying:
          return Resource.Color.CopyingStatus_Paused;
        // Any status not listed throws, so adding a FollowerStatus member means adding a case
        // here, or the binding will fail at run time.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
