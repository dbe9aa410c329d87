/*
 * Reports used total memory, used managed memory and device memory, each in whole megabytes.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface IMemoryStatusService
	{
		long GetTotalUsedMemoryInMegabytes();
		long GetManagedUsedMemoryInMegabytes();
		long GetTotalDeviceMemoryInMegabytes();
	}
}
