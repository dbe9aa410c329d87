/*
 * Sends analytics events to the Facebook SDK's AppEventsLogger, which is created against the main
 * activity the first time the SDK reports that it is initialized. Both public methods first call
 * EnsureSdkInitialized. If the SDK is not ready, they log an error and drop the event instead of
 * throwing. SendRegistrationEvent wraps the registration method as the single parameter of a
 * standard event and routes it through LogEvent.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Common.Domain.CId;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services.Analytic;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.AppEvents
{
	public class FacebookAppEventsLogger : IFacebookAppEventsLogger
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookAppEventsLogger));

		private readonly IMainThreadMainActivityProvider _mainActivityProvider;

		[CanBeNull]
		private AppEventsLogger _appEventsLogger;

		public FacebookAppEventsLogger(IMainThreadMainActivityProvider mainActivityProvider)
		{
			_mainActivityProvider = mainActivityProvider;
		}

		public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
		{
			if (!EnsureSdkInitialized())
			{
				_logger.Error($"{nameof(SendRegistrationEvent)} error. {nameof(FacebookSdk)} is not initialized");
				return;
			}

			string fbRegistrationMethodValue = registrationMethod.ToString();

			LogEvent("fb_mobile_complete_registration", new Dictionary<string, string>
			{
				{ "fb_registration_method", fbRegistrationMethodValue }
			});
		}

		public void LogEvent(string eventName, Dictionary<string, string> data)
		{
			// string.Join formats each KeyValuePair as "[key, value]", so one entry a→1 gives "[a,
			// 1]". The text is used only for the local log. Null data throws here, before the SDK
			// check.
			string parameters = string.Join(";", data);
			string message = $"Event: {eventName} Parameters: {parameters}";

			if (!EnsureSdkInitialized())
			{
				_logger.Error($"{message} log error. {nameof(FacebookSdk)} is not initialized");
				return;
			}

			_logger.Info(message);

			_appEventsLogger.NotNull().LogEvent(eventName, data.ToBundle());
		}

		/// <summary>
		/// Once a logger is created, it is kept, and later calls return true without asking the
		/// SDK. Until the SDK is initialized, this returns false and retries on every call.
		/// </summary>
		private bool EnsureSdkInitialized()
		{
			if (_appEventsLogger != null)
			{
				return true;
			}

			if (FacebookSdk.IsInitialized)
			{
				_appEventsLogger = AppEventsLogger.NewLogger(_mainActivityProvider.MainActivity);
			}

			return FacebookSdk.IsInitialized && _appEventsLogger != null;
		}

		public void Dispose()
		{
			_appEventsLogger?.Dispose();
		}
	}
}
