/*
 * Resolves symbol models asynchronously by id, by name, or by Trading Central or Autochartist
 * alias, singly or in batches. Each call takes a public cancellation token. Results arrive as
 * promises, and SymbolsUpdated reports the ids of changed symbols so holders can refresh them. An
 * extended ready status is exposed alongside.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols {
	public interface ISymbolRepository : IReadyStatusProviderExtended {
		IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Batch form of the id lookup, in which one promise covers every requested id.
		/// </summary>
		IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByIds(IEnumerable<long> symbolIds,
			IPublicCancellationToken cancellationToken);

		IPromise<GetSymbolModelPromiseResult> GetSymbolModelByName(string symbolName,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Batch form of the name lookup, with the same single-promise result type as the id batch.
		/// </summary>
		IPromise<GetSeveralSymbolModelsPromiseResult> GetSeveralSymbolModelsByNames(IEnumerable<string> symbolNames,
			IPublicCancellationToken cancellationToken);

		IPromise<GetSymbolModelPromiseResult> GetSymbolByTradingCentralAlias(string symbolAlias,
			IPublicCancellationToken cancellationToken);

		IPromise<GetSymbolModelPromiseResult> GetSymbolByAutochartistAlias(string symbolAlias,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Carries only ids, so listeners re-read the models they hold.
		/// </summary>
		event Action<IEnumerable<long>> SymbolsUpdated;
	}
}
