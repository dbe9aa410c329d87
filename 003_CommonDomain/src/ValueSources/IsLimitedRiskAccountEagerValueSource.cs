/*
 * Mirrors ITradingAccountInfo.IsLimitedRisk as a boolean value source. It registers itself as the
 * account info's update listener and reads the flag again on every update. It raises Invalidated
 * and the InvalidatedEvent listeners only when the flag flips, and Dispose removes it from the
 * account info.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using ExportAttribute = Core.Container.Attributes.ExportAttribute;

namespace Common.Domain.ValueSources;

[Export(typeof(IIsLimitedRiskAccountEagerValueSource))]
public class IsLimitedRiskAccountEagerValueSource : IIsLimitedRiskAccountEagerValueSource, IUpdatedEventListener
{
    private readonly ITradingAccountInfo _tradingAccountInfo;
    /// <summary>
    /// Defaults to false, so an account that is not limited-risk at construction raises nothing.
    /// </summary>
    private bool _value;
    private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new();

    public IsLimitedRiskAccountEagerValueSource(ITradingAccountInfo tradingAccountInfo)
    {
        _tradingAccountInfo = tradingAccountInfo;
        _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
        RecalculateValue();
    }

    public bool Value
    {
        get => _value;
        private set
        {
            if (_value == value)
            {
                return;
            }

            _value = value;
            RaiseInvalidated();
        }
    }

    public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;
    public event Action? Invalidated;

    /// <summary>
    /// Every update re-reads the flag. The equality guard in Value turns updates that leave it
    /// unchanged into no-ops.
    /// </summary>
    public void OnUpdated()
    {
        RecalculateValue();
    }

    private void RaiseInvalidated()
    {
        Invalidated.Raise();
        _invalidatedEvent.ForEachListener(l => { l.OnInvalidated(); });
    }

    private void RecalculateValue()
    {
        Value = _tradingAccountInfo.IsLimitedRisk;
    }

    /// <summary>
    /// Only detaches this object from the account info's update event.
    /// </summary>
    public void Dispose()
    {
        _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
    }
}
