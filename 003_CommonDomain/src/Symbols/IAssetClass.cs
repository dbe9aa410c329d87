/*
 * Asset class that can be sorted and identified by id; lot trading, commission type and session id
 * are writable, while Name is read-only.
 */
using Core.Framework.Extension.System;
using Common.Domain.Instrumentation;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Sorting;
using Common.Domain.Promises;

namespace Common.Domain.Symbols {
	public interface IAssetClass : ISortable, IDomainObjectWithId {
		string Name { get; }
		bool TradeInLots { get; set; }
		CommissionType CommissionType { get; set; }
		int SessionId { get; set; }
	}
}
