/*
 * Margin call alert that adds a threshold to the base notification. Both Update overloads raise
 * Updated, but only the overload that takes another alert also copies its last-update time.
 */
using System;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.EmailAlerts;

public class CIdMarginCall : CIdNotificationBase
{
    public CIdMarginCall(decimal marginLevelThreshold, DateTime utcLastUpdateTime, EmailAlertType notificationType)
        : base(utcLastUpdateTime, notificationType)
    {
        MarginLevelThreshold = marginLevelThreshold;
    }

    public decimal MarginLevelThreshold { get; private set; }

    public void Update(CIdMarginCall newMarginCall)
    {
        MarginLevelThreshold = newMarginCall.MarginLevelThreshold;
        UtcLastUpdateTime = newMarginCall.UtcLastUpdateTime;

        RaiseUpdated();
    }

    /// <summary>
    /// Changes only the threshold and leaves UtcLastUpdateTime as it was.
    /// </summary>
    public void Update(decimal marginLevel)
    {
        MarginLevelThreshold = marginLevel;

        RaiseUpdated();
    }
}
