/*
 * Keeps an in-memory picture of Android networks for diagnostics. It holds a dictionary of
 * per-network link and capability info keyed by network handle, plus a rolling history of the last
 * 20 callback events with local timestamps. Callbacks update both under one lock and write to the
 * class logger outside it. Reset replaces the whole picture, later callbacks merge into it, and
 * TryGetConnectivityInfo hands both to consumers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Net;
using Android.OS;
using Environment = System.Environment;
using Common.Domain.Time;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Network;

public class DroidConnectivityInfoLogger : IDroidConnectivityInfoLogger, IDroidConnectivityInfoProvider
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidConnectivityInfoLogger");

    /// <summary>
    /// Once the history exceeds this count, the oldest record is dropped.
    /// </summary>
    private const int MaxLogRecords = 20;

    private readonly ILocalTimeService _localTimeService;

    private readonly LinkedList<DroidConnectivityCallbackLogRecord> _callbackLogRecords = new();
    /// <summary>
    /// Guards both the dictionary and the record list; AddLogRecord relies on its callers holding
    /// it.
    /// </summary>
    private readonly object _lockObject = new();

    /// <summary>
    /// Not readonly because Reset swaps in a new dictionary.
    /// </summary>
    private Dictionary<long, DroidNetworkInfo> _networksDictionary = new();

    public DroidConnectivityInfoLogger(ILocalTimeService localTimeService)
    {
        _localTimeService = localTimeService;
    }

    public void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks)
    {
        lock (_lockObject)
        {
            // A fresh dictionary is built, so networks missing from allNetworks are forgotten.
            // Duplicate handles in the input make ToDictionary throw ArgumentException before
            // anything is replaced.
            _networksDictionary = allNetworks.ToDictionary(info => info.NetworkHandle);
            AddLogRecord(DroidConnectivityCallbackKind.Reset);
        }

        // Formatting reads only the argument, not shared state, so it runs outside the lock.
        var formatted = allNetworks.Select(Format)
            .JoinToString(Environment.NewLine);
        _logger.Info("Reset networks to: " + Environment.NewLine + formatted);
    }

    public void OnAvailable(long networkHandle)
    {
        lock (_lockObject)
        {
            // An existing entry keeps its link and capability info. Only an unknown handle gets a
            // placeholder with both set to null.
            if (!_networksDictionary.ContainsKey(networkHandle))
            {
                _networksDictionary.Add(networkHandle, new DroidNetworkInfo(networkHandle, null, null));
            }

            AddLogRecord(DroidConnectivityCallbackKind.OnAvailable, $"NetworkHandle: {networkHandle}");
        }

        _logger.Info($"OnAvailable: {networkHandle}");
    }

    public void OnLosing(long networkHandle, int maxMsToLive)
    {
        lock (_lockObject)
        {
            AddLogRecord(DroidConnectivityCallbackKind.OnLosing, $"NetworkHandle: {networkHandle} MaxMsToLive {maxMsToLive}");
        }

        _logger.Info($"OnLosing: {networkHandle}, {maxMsToLive}");
    }

    public void OnLost(long networkHandle)
    {
        lock (_lockObject)
        {
            // A lost network only gets a history record; its entry stays in the dictionary until
            // the next Reset.
            AddLogRecord(DroidConnectivityCallbackKind.OnLost, $"NetworkHandle: {networkHandle}");
        }

        _logger.Info($"OnLost: {networkHandle}");
    }

    public void OnUnavailable()
    {
        lock (_lockObject)
        {
            AddLogRecord(DroidConnectivityCallbackKind.OnUnavailable);
        }

        _logger.Info("OnUnavailable");
    }

    public void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo)
    {
        lock (_lockObject)
        {
            // On a miss droidNetworkInfo is null, so the new entry carries null capabilities.
            _networksDictionary.TryGetValue(networkHandle, out var droidNetworkInfo);

            // The entry is rebuilt rather than mutated: the new link info plus whatever
            // capabilities were known. The indexer adds or replaces it.
            droidNetworkInfo = new DroidNetworkInfo(networkHandle, linkInfo, droidNetworkInfo?.Capabilities);
            _networksDictionary[networkHandle] = droidNetworkInfo;

            AddLogRecord(DroidConnectivityCallbackKind.OnLinkPropertiesChanged, $"NetworkHandle: {networkHandle}");
        }

        _logger.Info($"OnLinkPropertiesChanged {networkHandle}{Environment.NewLine}{Format(linkInfo)}");
    }

    public void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo)
    {
        lock (_lockObject)
        {
            _networksDictionary.TryGetValue(networkHandle, out var droidNetworkInfo);

            // Mirrors the link case: keeps the previous link info and replaces the capabilities.
            droidNetworkInfo = new DroidNetworkInfo(networkHandle, droidNetworkInfo?.LinkInfo, capabilitiesInfo);
            _networksDictionary[networkHandle] = droidNetworkInfo;

            AddLogRecord(DroidConnectivityCallbackKind.OnCapabilitiesChanged, $"NetworkHandle: {networkHandle}");
        }

        _logger.Info($"OnCapabilitiesChanged: {networkHandle}{Environment.NewLine}{Format(capabilitiesInfo)}");
    }

    public void OnBlockedStatusChanged(long networkHandle, bool blocked)
    {
        lock (_lockObject)
        {
            // Blocked-status changes go only into the history, with no log line.
            AddLogRecord(DroidConnectivityCallbackKind.OnBlockedStatusChanged, $"NetworkHandle: {networkHandle}, Blocked: {blocked}");
        }
    }

    public DroidConnectivityInfo TryGetConnectivityInfo()
    {
        lock (_lockObject)
        {
            // With no known networks this returns null rather than an empty info, even if history
            // records exist.
            if (_networksDictionary.Count == 0) return null;

            return new DroidConnectivityInfo(_networksDictionary.Values, _callbackLogRecords);
        }
    }

    private static string Format(DroidNetworkCapabilitiesInfo capabilitiesInfo)
    {
        var stringBuilder = new StringBuilder();

        AppendCapabilitiesInfoFormatted(stringBuilder, capabilitiesInfo);

        return stringBuilder.ToString();
    }

    private static void AppendCapabilitiesInfoFormatted(StringBuilder stringBuilder, DroidNetworkCapabilitiesInfo capabilitiesInfo)
    {
        stringBuilder.AppendLine("Network Capabilities:");

        stringBuilder.AppendLine($"Downstream bandwidth Kbps: {capabilitiesInfo.LinkDownstreamBandwidthKbps}");
        stringBuilder.AppendLine($"Upstream bandwidth kbps: {capabilitiesInfo.LinkUpstreamBandwidthKbps}");

        // A null signal strength leaves this line out entirely.
        if (capabilitiesInfo.SignalStrength != null)
        {
            stringBuilder.AppendLine($"Bearer-specific signal strength: {capabilitiesInfo.SignalStrength}");
        }

        stringBuilder.Append("Capabilities: ");
        // Values are joined with ", " in array order; an empty array leaves just the label.
        stringBuilder.AppendJoin(", ", capabilitiesInfo.Capabilities);
        stringBuilder.AppendLine();

        stringBuilder.Append("Transports: ");
        stringBuilder.AppendJoin(", ", capabilitiesInfo.ActiveTransports);
        stringBuilder.AppendLine();
    }

    private string Format(DroidNetworkLinkInfo linkInfo)
    {
        return "Interface Name: " + linkInfo.InterfaceName;
    }

    private string Format(DroidNetworkInfo info)
    {
        var stringBuilder = new StringBuilder();

        stringBuilder.AppendLine("Droid Network Info:");
        stringBuilder.AppendLine($"Network Handle: {info.NetworkHandle}");

        // Sections appear only when known, so a placeholder from OnAvailable prints just the
        // header and handle.
        if (info.LinkInfo != null) stringBuilder.AppendLine(Format(info.LinkInfo));

        if (info.Capabilities != null) AppendCapabilitiesInfoFormatted(stringBuilder, info.Capabilities);

        return stringBuilder.ToString();
    }

    private void AddLogRecord(DroidConnectivityCallbackKind kind, string? additionalInfo = null)
    {
        // Every caller already holds the lock. The timestamp is taken when the record is created.
        var logRecord = new DroidConnectivityCallbackLogRecord(_localTimeService.LocalNow, kind, additionalInfo);

        _callbackLogRecords.AddLast(logRecord);
        // Example: adding the 21st record makes Count 21, so the oldest is removed and 20 remain.
        // Since each call adds one record, the list never holds more than 20 after returning.
        if (_callbackLogRecords.Count > MaxLogRecords)
            _callbackLogRecords.RemoveFirst();
    }
}
