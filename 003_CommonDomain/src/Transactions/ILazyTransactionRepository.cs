/*
 * Loading-aware transaction store: LoadTransactionsIfNeeded starts loading when required, and
 * Transactions holds the items.
 */
using Common.Domain.Repositories;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
	public interface ILazyTransactionRepository : ILoadingStatusProvider
    {
		void LoadTransactionsIfNeeded();

		IRepositoryItems<ITransaction> Transactions { get; }
    }
}
