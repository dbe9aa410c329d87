/*
 * Picks the current broker configuration from the precompiled set and keeps it in step with the
 * signed-in trader account. The choice is made once at construction and again on each account
 * change. CurrentBrokerConfigurationChanged fires only when the newly picked configuration is a
 * different object.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.User;
using Core.BrokerConfiguration;
using Core.Container.Attributes;

namespace Common.Domain.Parameters
{
    /// <summary>
    /// The broker configurations the build holds, and the current one: the broker of the trader account the app is
    /// signed in to, else the build's own broker.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBrokerConfigurationRepository))]
    public sealed class BrokerConfigurationRepository : IBrokerConfigurationRepository
    {
        private readonly IPrecompiledBrokerConfigurationSetProvider _precompiled;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private IBrokerConfiguration _current;

        public BrokerConfigurationRepository(IPrecompiledBrokerConfigurationSetProvider precompiled, IBuildConfiguration buildConfiguration,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _precompiled = precompiled;
            _buildConfiguration = buildConfiguration;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            // Computed before subscribing, so the property has a value before any account change
            // arrives.
            _current = Find();
            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnCurrentTraderAccountChanged;
        }

        public IBrokerConfiguration CurrentBrokerConfiguration => _current;

        public Dictionary<string, IBrokerConfiguration> Set => _precompiled.Set;

        public event Action CurrentBrokerConfigurationChanged;

        // The precompiled set never changes.
        public event Action SetChanged { add { } remove { } }

        private IBrokerConfiguration Find()
        {
            // The account's broker wins; with no account, the build's broker is tried.
            var name = _currentTraderAccountProvider.CurrentTraderAccount?.BrokerName ?? _buildConfiguration.OriginalBrokerName;
            // Fallback order: e.g. an account of broker B that is missing from the set falls back
            // to the build's broker. If that broker is also missing or unnamed, the result is
            // null.
            return name != null && Set.TryGetValue(name, out var configuration) ? configuration
                : _buildConfiguration.OriginalBrokerName != null && Set.TryGetValue(_buildConfiguration.OriginalBrokerName, out configuration) ? configuration : null;
        }

        private void OnCurrentTraderAccountChanged()
        {
            var current = Find();
            // Reference comparison: switching between two accounts of the same broker yields the
            // same object and raises nothing.
            if (current == _current)
                return;
            _current = current;
            CurrentBrokerConfigurationChanged?.Invoke();
        }
    }
}
