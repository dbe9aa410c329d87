/*
 * Sends app events to the Facebook SDK through an AppEventsLogger that is created only when first
 * needed. Each public call first checks that the SDK is initialized, and the first call that finds
 * it initialized creates the logger from the main activity. Until then, events are dropped and an
 * error is logged. A registration event is sent as fb_mobile_complete_registration, with the enum
 * name of the method as its parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services.Analytic;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices
{
	public class FacebookAppEventsLogger : IFacebookAppEventsLogger
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookAppEventsLogger));
		private readonly IMainThreadMainActivityProvider _mainActivityProvider;

		/// <summary>
		/// Null until the first call made after the SDK is initialized. Once set, it is reused for
		/// later calls and disposed by Dispose.
		/// </summary>
		[CanBeNull] private AppEventsLogger _appEventsLogger;

		public FacebookAppEventsLogger(IMainThreadMainActivityProvider mainActivityProvider)
		{
			_mainActivityProvider = mainActivityProvider;
		}

		public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
		{
			if (!EnsureSdkInitialized())
			{
				_logger.Error("SendRegistrationEvent error. FacebookSdk is not initialized");
				return;
			}

			var method = registrationMethod.ToString();
			LogEvent("fb_mobile_complete_registration", new Dictionary<string, string>
			{
				{"fb_registration_method", method}
			});
		}

		public void LogEvent(string eventName, Dictionary<string, string> data)
		{
			// The joined text is used only for the log line. string.Join on key-value pairs gives
			// entries in the form [key, value], separated by semicolons.
			var parameters = string.Join(";", data);
			var logText = $"Event: {eventName} Parameters: {parameters}";

			if (!EnsureSdkInitialized())
			{
				_logger.Error($"{logText} log error. FacebookSdk is not initialized");
				return;
			}

			_logger.Info(logText);
			_appEventsLogger.NotNull().LogEvent(eventName, data.ToBundle());
		}

		private bool EnsureSdkInitialized()
		{
			if (_appEventsLogger != null)
				return true;

			if (FacebookSdk.IsInitialized)
				_appEventsLogger = AppEventsLogger.NewLogger(_mainActivityProvider.MainActivity);

			return FacebookSdk.IsInitialized && _appEventsLogger != null;
		}

		public void Dispose()
		{
			// ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
			_appEventsLogger?.Dispose();
		}
	}
}
