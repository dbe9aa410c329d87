using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    /// <summary>A copy whose collateral is over cannot be restarted.</summary>
    [Export(InstanceKind.Singleton, typeof(IRestartCopyingAllowedByCollateralFlagCalculator))]
    public class RestartCopyingAllowedByCollateralFlagCalculator : IRestartCopyingAllowedByCollateralFlagCalculator
    {
        public bool CanRestartCopy(IFollower follower) => !follower.IsCollateralOver;
    }
}
