/*
 * Reads string values from Firebase Remote Config and refreshes them in the background, but only
 * when Google Play Services are reported available. The constructor takes the shared Remote Config
 * instance, starts applying settings and keeps that task. FetchConfigAsync first waits for app
 * initialization and a connected network, then for that settings task, and only then fetches and
 * activates values. GetStringValue reads whatever values are active at that moment and falls back
 * to an empty string.
 */
using System.Threading.Tasks;
using Android.Gms.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.RemoteConfig;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Network;
using Resolver = Core.Framework.Extension.Application.Resolver;

namespace Mobile.Droid.miriNex.AbTesting
{
	public class FirebaseRemoteConfigService : IFirebaseRemoteConfigService
	{
		private readonly FirebaseRemoteConfig _firebaseRemoteConfig;
		private readonly Android.Gms.Tasks.Task _firebaseRemoteConfigInitializationTask;
		/// <summary>
		/// Cached values younger than this many seconds are reused instead of fetched again; 86400
		/// is one day, and local builds use 0 so every fetch goes to the server.
		/// </summary>
		private readonly int _cacheExpirationInSeconds = 86400;

		public FirebaseRemoteConfigService()
		{
			if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
			{
				if (((IBuildConfiguration)DroidBuildConfiguration.Instance).IsLocalBuild)
					_cacheExpirationInSeconds = 0;

				_firebaseRemoteConfig = FirebaseRemoteConfig.Instance;
				// The builder sets nothing, so the defaults are applied; FetchConfigAsync awaits
				// this task before it fetches.
				var firebaseRemoteConfigSettings = new FirebaseRemoteConfigSettings.Builder()
					.Build();

				_firebaseRemoteConfigInitializationTask = _firebaseRemoteConfig.SetConfigSettingsAsync(firebaseRemoteConfigSettings);
			}
		}

		public string GetStringValue(string key)
		{
			var result = string.Empty;

			if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
			{
				// The null-conditional covers the case where no instance was created at
				// construction; a null result keeps the empty-string default.
				var remoteConfigResult = _firebaseRemoteConfig?.GetString(key);
				if (remoteConfigResult != null)
					result = remoteConfigResult;
			}

			_logger.Info($"GetStringValue with key: {key} - {result}");

			return result;
		}

		/// <summary>
		/// Async void, so callers cannot await this or observe its failures; the catch below keeps
		/// exceptions from escaping.
		/// </summary>
		public async void FetchConfigAsync()
		{
			try
			{
				if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
				{
					await HasInternetConnection();

					if (_firebaseRemoteConfig == null)
						return;

					_logger.Info("Wait for firebase settings initialization");
					await _firebaseRemoteConfigInitializationTask.AsAsync();
					_logger.Info("Start fetching remote configuration");
					await _firebaseRemoteConfig.FetchAsync(_cacheExpirationInSeconds);
					// Activate makes the fetched values the ones GetStringValue reads; before
					// that, earlier active values are returned.
					var activate = _firebaseRemoteConfig.Activate();
					_logger.Info($"Finish fetching remote configuration. Activate: {activate}");
				}
			}
			catch (System.Exception e)
			{
				_logger.Warn(e, "Fetching configuration failed");
			}
		}

		/// <summary>
		/// Returns no flag; it completes only after the resolver finishes initializing and the
		/// network provider reports a connection.
		/// </summary>
		private static async Task HasInternetConnection()
		{
			_logger.Info("Wait for full loading and internet connection to fetch remote configuration");
			await Resolver.Instance.InitializedTask;
			await Resolver.Instance.Resolve<INetworkStateBecomesConnectedProvider>().BecomesConnected;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseRemoteConfigService");
	}
}
