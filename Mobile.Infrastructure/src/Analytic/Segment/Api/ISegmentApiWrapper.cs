using System.Collections.Generic;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;

namespace Mobile.Infrastructure.Analytic.Segment.Api
{
    /// <summary>
    /// The platform's analytics library: who the user is (identify) and what they did (track).
    /// </summary>
    public interface ISegmentApiWrapper
    {
        void Initialize(string segmentKey);
        void Identify(string userId, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);
        void Track(string userId, string anonymousId, string eventName, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);
    }
}
