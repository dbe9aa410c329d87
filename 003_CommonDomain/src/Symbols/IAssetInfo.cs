/*
 * Display data for an asset: id, display name and digit count, comparable for equality.
 */
using System;

namespace Common.Domain.Symbols {
	public interface IAssetInfo : IEquatable<IAssetInfo> {
		long Id { get; }
		string DisplayName { get; }
		int Digits { get; }
	}
}
