using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Time
{
	public interface ITimeZoneService
	{
		ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones();
	}

	/// <summary>
	/// The time zones the operating system knows.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITimeZoneService))]
	public class TimeZoneService : ITimeZoneService
	{
		public ReadOnlyCollection<TimeZoneInfo> GetSystemTimeZones() => TimeZoneInfo.GetSystemTimeZones();
	}

	/// <summary>
	/// The UTC offsets a user can pick from, in ascending order.
	/// </summary>
	public interface ITimeZoneOffsetsProvider
	{
		IReadOnlyCollection<TimeSpan> GetOffsets();
	}
}
