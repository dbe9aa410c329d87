using System.Collections.Generic;

namespace Common.Domain.Services
{
    /// <summary>
    /// Sends analytics events, with optional properties, to Amplitude.
    /// </summary>
    public interface IAmplitudeAnalyticsService
    {
        void LogEvent(string message, Dictionary<string, string> dictionary = null);
    }
}
