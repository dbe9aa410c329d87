/*
 * Declares a period whose start and end are each given as a DateTime and as a timestamp.
 */
using System;

namespace Common.Domain.Time
{
	public interface IPeriod
	{
		DateTime FromDate { get; }
		long FromTimestamp { get; }

		DateTime ToDate { get; }
		long ToTimestamp { get; }
	}
}
