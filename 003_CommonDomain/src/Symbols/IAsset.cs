/*
 * Describes an asset by id, names, calendar alias, description and type, with flags for deposit
 * use and majors; extra display data is in Info.
 */
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Promises;

namespace Common.Domain.Symbols {
	public interface IAsset {
		long AssetId { get; }
		string Name { get; }
		string CalendarAlias { get; }
		string CalendarAliasOrName { get; }
		string Description { get; }
		AssetType AssetType { get; }
		bool IsDepositAsset { get; }
		bool IsDepositable { get; }
		string DisplayName { get; }
		bool IsMajor { get; }

		IAssetInfo Info { get; }
	}
}
