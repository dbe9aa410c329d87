/*
 * Keeps the deposit asset's digit count and starts at 2. It reads the count again each time the
 * deposit asset provider changes readiness, and on each real change it raises both the Invalidated
 * action and the InvalidatedEvent listeners. Dispose detaches it from the provider.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using ExportAttribute = Core.Container.Attributes.ExportAttribute;

namespace Common.Domain.ValueSources;

[Export(typeof(IDepositAssetDigitsEagerValueSource))]
public sealed class DepositAssetDigitsEagerValueSource : IDepositAssetDigitsEagerValueSource
{
    public const int DefaultAssetDigits = 2;
    
    private readonly IDepositAssetProvider _depositAssetProvider;
    private readonly IIsReadyChangedListener _isReadyChangedEventListener;
    private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new();
    /// <summary>
    /// Stays at 2 until the provider is first ready.
    /// </summary>
    private int _value = DefaultAssetDigits;
    
    public DepositAssetDigitsEagerValueSource(IDepositAssetProvider depositAssetProvider)
    {
        _depositAssetProvider = depositAssetProvider;
        _isReadyChangedEventListener = new IsReadyChangedEventListener(OnDepositAssetProviderIsReadyChanged);
        // The constructor subscribes first, then reads once, so a provider that is already ready
        // gives its digits at once.
        _depositAssetProvider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
        RecalculateValue();
    }

    public int Value
    {
        get => _value;
        private set
        {
            // Writing the same number again raises nothing, so repeated ready signals make no
            // notifications.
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

    private void OnDepositAssetProviderIsReadyChanged(IReadyStatusProvider provider)
    {
        RecalculateValue();
    }

    private void RaiseInvalidated()
    {
        Invalidated.Raise();
        _invalidatedEvent.ForEachListener(listener => { listener.OnInvalidated(); });
    }

    private void RecalculateValue()
    {
        // While the provider is not ready, the last value is kept rather than reset. If readiness
        // is lost, the previous digits stay in place.
        if (_depositAssetProvider.IsNotReady())
        {
            return;
        }

        Value = _depositAssetProvider.DepositAsset.Info.Digits;
    }

    /// <summary>
    /// Only detaches from the provider; the subscribers of this source stay attached.
    /// </summary>
    public void Dispose()
    {
        _depositAssetProvider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
    }
}
