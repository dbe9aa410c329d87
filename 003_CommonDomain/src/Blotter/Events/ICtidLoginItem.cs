/*
 * Login event with application, device, city, IP address, and latitude and longitude as doubles.
 */
namespace Common.Domain.Blotter.Events
{
	public interface ICtidLoginItem : IBlotterItem
	{
		string Application { get; }

		string Device { get; }

		string City { get; }

		string IpAddress { get; }

		double Latitude { get; }

		double Longitude { get; }
	}
}
