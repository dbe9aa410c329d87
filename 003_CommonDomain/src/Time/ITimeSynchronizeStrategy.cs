/*
 * Declares a request-response pair: SendRequestServerTime asks for the time, and
 * ServerTimeReceived delivers a DateTime.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
	public interface ITimeSynchronizeStrategy : IReadyStatusProvider, IDisposable
	{
		void SendRequestServerTime();
		event Action<DateTime> ServerTimeReceived;
	}
}
