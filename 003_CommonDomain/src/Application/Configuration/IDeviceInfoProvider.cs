/*
 * Exposes the device's current AppMode as one read-only value.
 */
namespace Common.Domain.Application.Configuration
{
	public interface IDeviceInfoProvider
	{
		AppMode AppMode { get; }
	}
}
