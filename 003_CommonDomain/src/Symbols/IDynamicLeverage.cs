/*
 * A named leverage made of tiers that can be refreshed in place from another instance, with an
 * Updated event for listeners.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Instrumentation;

namespace Common.Domain.Symbols {
	public interface IDynamicLeverage : IDomainObjectWithId {
		string Name { get; }
		string Description { get; }
		IList<DynamicLeverageTier> Tiers { get; }
		void UpdateFrom(IDynamicLeverage other);
		event Action Updated;
	}
}
