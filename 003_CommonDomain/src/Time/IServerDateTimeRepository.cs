/*
 * Declares a nullable server clock, readiness reporting, and a Synchronized event.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
	public interface IServerDateTimeRepository : IReadyStatusProvider
	{
		DateTime? Now { get; }
		event Action Synchronized;
	}
}
