/*
 * Holds the current broker configuration and a string-keyed dictionary of configurations. Each of
 * the two has its own change event.
 */
using System;
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Parameters
{
    public interface IBrokerConfigurationRepository
    {
        IBrokerConfiguration CurrentBrokerConfiguration { get; }

        Dictionary<string, IBrokerConfiguration> Set { get; }

        event Action CurrentBrokerConfigurationChanged;

        event Action SetChanged;
    }
}
