/*
 * Wraps the Segment Android client so shared analytics code can identify users and track events.
 * Initialize builds the client with the AppsFlyer integration, then registers it as the Segment
 * singleton on the UI thread, and only there sets the flag that Identify and Track check; calls
 * made before that finish are dropped silently. Every call into Segment goes through ExecuteSafe,
 * which logs exceptions as warnings instead of propagating them. Dispose cancels queued UI work
 * and disposes the Segment instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Lifecycle;
using Com.Segment.Analytics;
using Com.Segment.Analytics.Android.Integrations.Appsflyer;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Mobile.Infrastructure.Analytic.Segment.Api;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Segment.Api
{
    public class DroidSegmentApiWrapper : ISegmentApiWrapper, IDisposable
    {
        private readonly AppsflyerIntegration.IConversionListenerDisplay _conversionListenerDisplay;
        private readonly Lazy<ProcessLifecycleOwner> _lifecycleForSegment;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Written on the UI thread once the singleton is set; until then Identify and Track return
        /// early.
        /// </summary>
        private bool _isInitialized;

        public DroidSegmentApiWrapper(AppsflyerIntegration.IConversionListenerDisplay conversionListenerDisplay, IUIThreadDispatcher uiThreadDispatcher, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _conversionListenerDisplay = conversionListenerDisplay;
            _uiThreadDispatcher = uiThreadDispatcher;
            _privateCancellationToken = cancellationTokenFactory.Create();
            _lifecycleForSegment = new Lazy<ProcessLifecycleOwner>();
        }

        public void Identify(string userId, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
        {
            if (!_isInitialized)
                return;

            // Enables the integration named by the caller for this call and adds a direct flag to
            // the event context.
            Options options = new Options()
                .SetIntegration(integrations, true)
                .PutContext("direct", true);            
            
            Traits traits = new Traits();
            foreach (AnalyticEventProperty analyticEventProperty in analyticEventProperties)
            {
                _logger.Info($"Name: {analyticEventProperty.Name}, Value: {analyticEventProperty.Value}");
                // Each property value is converted to a Java object before it is stored as a
                // trait.
                traits.PutValue(analyticEventProperty.Name, analyticEventProperty.Value.ToJavaObject());
            }

            ExecuteSafe(() => Analytics.With(ApplicationContext.Instance).Identify(userId, traits, options));
        }

        public void Track(string userId, string anonymousId, string eventName, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
        {
            if (!_isInitialized)
                return;

            Options options = new Options()
                .SetIntegration(integrations, true)
                .PutContext("direct", "true");

            // Properties with the same name collapse to one entry: OnCollision logs a warning and
            // returns its second value, so ("plan","a") followed by ("plan","b") stores "b".
            IDictionary<string, object> dictionary = analyticEventProperties.ToDictionary(
                property => property.Name,
                property => property.Value,
                (key, firstValue, secondValue) => OnCollision(eventName, key, firstValue, secondValue));
            
            Properties properties = new Properties();
            properties.PutAll(dictionary);
            
            ExecuteSafe(() => Analytics.With(ApplicationContext.Instance).Track(eventName, properties, options));
        }
        
        public void Initialize(string segmentKey)
        {
            ExecuteSafe(() =>
            {
                // The conversion listener is assigned to the integration's static field before the
                // builder registers the AppsFlyer factory.
                AppsflyerIntegration.Cld = _conversionListenerDisplay;
                Analytics.Builder builder = new Analytics.Builder(ApplicationContext.Instance, segmentKey);
                builder
                    .LogLevel(Analytics.LogLevel.Verbose)
                    .Use(AppsflyerIntegration.Factory)
                    .TrackAttributionInformation()
                    .TrackApplicationLifecycleEvents();
                // Building happens on the calling thread; only installing the singleton and
                // raising the flag are queued to the UI thread, under the private token so Dispose
                // can cancel them.
                ExecuteSafeInUIThread(() =>
                {
                    Analytics.SetSingletonInstance(builder.Build());
                    _isInitialized = true;
                });
            });
        }

        private void ExecuteSafeInUIThread(Action action)
        {
            // ExecuteSafe runs inside the queued action, so exceptions thrown on the UI thread are
            // logged there rather than escaping the dispatcher.
            _uiThreadDispatcher.ExecuteAsync(() => ExecuteSafe(action), privateCancellationToken: _privateCancellationToken.PublicToken);
        }

        private void ExecuteSafe(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception exception)
            {
                _logger.Warn(exception);
            }
        }


        private static object OnCollision(string eventName, string key, object firstValue, object secondValue)
        {
            _logger.Warn($"Duplicated property found in analytic event '{eventName}'. Property key: '{key}', first value: '{firstValue}', second value: '{secondValue}'. Choosing second value");

            return secondValue;
        }

        public void Dispose()
        {
            _privateCancellationToken.TryCancel();
            // Reading Value creates the lifecycle owner if it has not been created yet.
            _lifecycleForSegment.Value?.Dispose();
            // Queued with low priority and no cancellation token, so the cancellation just above
            // does not affect it.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                Analytics.With(ApplicationContext.Instance).Dispose();
            }, DispatcherPriority.Low, PublicCancellationToken.None);
        }
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSegmentApiWrapper));
    }
}
