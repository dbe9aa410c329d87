/*
 * Broker configurations keyed by string; unlike the dynamic set, it declares no change event.
 */
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Application.Configuration
{
	public interface IPrecompiledBrokerConfigurationSetProvider
	{
		Dictionary<string, IBrokerConfiguration> Set { get; }
	}
}
