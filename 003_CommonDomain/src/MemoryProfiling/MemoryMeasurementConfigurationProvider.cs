/*
 * Holds one process-wide switch that MemoryMonitorService reads before it tracks or sweeps
 * objects.
 */
namespace Common.Domain.MemoryProfiling
{
	public class MemoryMeasurementConfigurationProvider
	{
		public bool IsEnabled { get; set; }

		public static readonly MemoryMeasurementConfigurationProvider Instance = new MemoryMeasurementConfigurationProvider();

		private MemoryMeasurementConfigurationProvider()
		{
		}
	}
}
