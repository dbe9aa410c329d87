/*
 * Receives AppsFlyer attribution callbacks as a Java-bridged listener and logs each of them.
 * Conversion data, from OnConversionDataSuccess or Display, is logged pair by pair and then handed
 * to every registered receiver as a string dictionary. The failure and app-open callbacks are only
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.Appsflyer;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerConversionListener : Object, IAppsFlyerConversionListener
    {
        private readonly IEnumerable<IAppsFlyerParametersListener> _receivers;

        public DroidAppsFlyerConversionListener(IEnumerable<IAppsFlyerParametersListener> receivers)
        {
            _receivers = receivers;

            _logger.Info("DroidAppsFlyerConversionListener constructor");
        }

        /// <summary>
        /// The logger is static, so it is set before the constructor logs through it even though it
        /// is declared below the constructor.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidAppsFlyerConversionListener");

        public void OnAppOpenAttribution(IDictionary<string, string?> p0)
        {
            _logger.Info($"{nameof(OnAppOpenAttribution)} = {p0}");
        }

        public void OnAttributionFailure(string? p0)
        {
            _logger.Info($"OnAttributionFailure = {p0}");
        }

        public void OnConversionDataSuccess(IDictionary<string, Object?> data)
        {
            _logger.Info($"{nameof(OnConversionDataSuccess)} = {data}");

            foreach (var (key, value) in data)
            {
                _logger.Info($"{key} = {value}");
            }

            // Values become their ToString text and null stays null. The dictionary is rebuilt
            // inside the lambda, so each receiver gets its own copy.
            _receivers.ForEach(r => r.OnAppsFlyerParametersReceived(data.ToDictionary(pair => pair.Key, pair => pair.Value?.ToString())));
        }

        public void OnConversionDataFail(string? p0)
        {
            _logger.Info($"OnConversionDataFail = {p0}");
        }

        public void Display(IDictionary<string, object?> data)
        {
            _logger.Info($"{nameof(Display)} = {data}");

            foreach (var (key, value) in data)
            {
                _logger.Info($"{key} = {value}");
            }

            // Same forwarding as OnConversionDataSuccess, for data that arrives through Display.
            _receivers.ForEach(r => r.OnAppsFlyerParametersReceived(data.ToDictionary(pair => pair.Key, pair => pair.Value?.ToString())));
        }
    }
}
