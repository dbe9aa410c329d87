/*
 * Stands in for the app events logger with members that do nothing. Registration and custom events
 * are dropped without being logged, and Dispose has nothing to release.
 */
using System.Collections.Generic;
using Common.Domain.CId;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.AppEvents
{
	public class DummyFacebookAppEventsLogger : IFacebookAppEventsLogger
	{
		public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
		{
		}

		public void LogEvent(string eventName, Dictionary<string, string> data)
		{
		}

		public void Dispose()
		{
		}
	}
}
