/*
 * Sends named events with string properties to Amplitude when the build enables it. The client is
 * static, so only the first enabled construction initializes it and later instances reuse it. Its
 * API key comes from DroidBuildConfiguration.Instance, not from the injected configuration.
 */
using System.Collections.Generic;
using Com.Amplitude.Api;
using Common.Domain.Application.Configuration;
using Common.Domain.Services;
using Org.Json;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude
{
    public class AmplitudeAnalyticsService : IAmplitudeAnalyticsService
    {
        private static AmplitudeClient _amplitudeClient;

        private readonly IBuildConfiguration _buildConfiguration;

        public AmplitudeAnalyticsService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;

            if (_buildConfiguration.IsAmplitudeAnalyticsEnabled && _amplitudeClient == null)
            {
                _amplitudeClient = Com.Amplitude.Api.Amplitude
                    .Instance
                    .Initialize(ApplicationContext.Instance, ((IBuildConfiguration)DroidBuildConfiguration.Instance).AmplitudeApiKey);
            }
        }

        public void LogEvent(string message, Dictionary<string, string> dictionary = null)
        {
            if (!_buildConfiguration.IsAmplitudeAnalyticsEnabled)
            {
                return;
            }

            // A missing property set is sent as an empty JSON object, and a client that was never
            // initialized makes the call do nothing.
            if (dictionary == null)
            {
                dictionary = new Dictionary<string, string>();
            }

            _amplitudeClient?.LogEvent(message, new JSONObject(dictionary));
        }
    }
}
