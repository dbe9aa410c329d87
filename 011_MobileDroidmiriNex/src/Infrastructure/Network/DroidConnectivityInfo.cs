using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Infrastructure.Network;

/// <summary>
/// One network callback as logged: when, which and what it carried.
/// </summary>
public class DroidConnectivityCallbackLogRecord
{
    public DroidConnectivityCallbackLogRecord(DateTime time, DroidConnectivityCallbackKind kind, string additionalInfo)
    {
        Time = time;
        Kind = kind;
        AdditionalInfo = additionalInfo;
    }

    public DateTime Time { get; }

    public DroidConnectivityCallbackKind Kind { get; }

    public string AdditionalInfo { get; }
}

/// <summary>
/// A snapshot of the known networks and the recent callbacks (copied: the logger's collections change later).
/// </summary>
public class DroidConnectivityInfo
{
    public DroidConnectivityInfo(IEnumerable<DroidNetworkInfo> networks, IEnumerable<DroidConnectivityCallbackLogRecord> callbackLogRecords)
    {
        Networks = networks.ToArray();
        CallbackLogRecords = callbackLogRecords.ToArray();
    }

    public IReadOnlyList<DroidNetworkInfo> Networks { get; }

    public IReadOnlyList<DroidConnectivityCallbackLogRecord> CallbackLogRecords { get; }
}
