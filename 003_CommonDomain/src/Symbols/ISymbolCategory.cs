/*
 * A category within an asset class; its color, expanded flag, default flag, name and sort order
 * are writable, while DOM availability is read-only.
 */
using Core.Framework.Extension.System;
using Common.Domain.Instrumentation;

namespace Common.Domain.Symbols {
	public interface ISymbolCategory : IDomainObjectWithId {
		IAssetClass AssetClass { get; }
		Color Color { get; set; }
		bool Expanded { get; set; }
		bool IsDefault { get; set; }
		string Name { get; set; }
		int SortingNumber { get; set; }
		bool IsDomEnabled { get; }
	}
}
