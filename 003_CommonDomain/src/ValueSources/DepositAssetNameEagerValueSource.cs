/*
 * Keeps the deposit asset's display name. It reads the name again on each readiness change of the
 * provider and notifies through both the Invalidated action and the InvalidatedEvent listeners
 * when the text changes. Unlike the digits source, it drops back to null when the provider is not
 * ready.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Listeners;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using ExportAttribute = Core.Container.Attributes.ExportAttribute;

namespace Common.Domain.ValueSources;

[Export(typeof(IDepositAssetNameEagerValueSource))]
public sealed class DepositAssetNameEagerValueSource : IDepositAssetNameEagerValueSource
{
    private readonly IDepositAssetProvider _depositAssetProvider;
    private readonly IIsReadyChangedListener _isReadyChangedEventListener;
    /// <summary>
    /// Starts as null. If the provider is not ready at construction, the first calculation writes
    /// null again, and nothing is raised.
    /// </summary>
    private string _value;
    private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new();
    
    public DepositAssetNameEagerValueSource(IDepositAssetProvider depositAssetProvider)
    {
        _depositAssetProvider = depositAssetProvider;
        _isReadyChangedEventListener = new IsReadyChangedEventListener(OnDepositAssetProviderIsReadyChanged);
        _depositAssetProvider.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);
        RecalculateValue();
    }

    public string Value
    {
        get => _value;
        private set
        {
            // String == compares content, so the same name from a new string instance raises
            // nothing, and neither does null replacing null.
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
        // Consumers must handle null. Losing readiness turns a name into null and raises an
        // invalidation.
        if (_depositAssetProvider.IsReady)
        {
            Value = _depositAssetProvider.DepositAsset.DisplayName;
            return;
        }

        Value = null!;//it's allowed to set null here
    }

    public void Dispose()
    {
        _depositAssetProvider.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);
    }
}
