/*
 * Contract for building one IRoiDataSource for the StrategyRoiPeriod passed to Create.
 */
namespace Common.Domain.Copy.Roi
{
	public interface IRoiDataSourceFactory
	{
		IRoiDataSource Create(StrategyRoiPeriod strategyRoiPeriod);
	}
}
