/*
 * Broker configurations in a mutable Dictionary keyed by string; Changed signals that Set should
 * be read again.
 */
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Application.Configuration
{
	public interface IDynamicBrokerConfigurationSetProvider
	{
		Dictionary<string, IBrokerConfiguration> Set { get; }

		event System.Action Changed;
	}
}
