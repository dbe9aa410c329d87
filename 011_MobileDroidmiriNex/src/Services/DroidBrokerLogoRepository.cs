/*
 * Passes its image provider and color calculator to the base repository and only maps a broker
 * name to the small logo's resource name.
 */
using Mobile.Infrastructure.Broker;
namespace Mobile.Droid.miriNex.Services;
public sealed class DroidBrokerLogoRepository : BrokerLogoRepositoryBase
{
    public DroidBrokerLogoRepository
    (
        IImageFromCommonResourcesProvider imageFromCommonResourcesProvider,
        IBrokerColorCalculator brokerColorCalculator
    ) : base(imageFromCommonResourcesProvider, brokerColorCalculator)
    {
    }

    /// <summary>
    /// For example, broker name "x" becomes "x_droid_xxxhdpi_logo_small.png".
    /// </summary>
    protected override string GetResourceNameForSmallLogo(string brokerName) => brokerName + "_droid_xxxhdpi_logo_small.png";
}
