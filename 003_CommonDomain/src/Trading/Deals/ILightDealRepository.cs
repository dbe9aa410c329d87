/*
 * Loading-aware store of closing deals; Items holds them, and Received passes along a single deal
 * as it arrives.
 */
using System;
using Common.Domain.Repositories;
using Common.Domain.Transactions;

namespace Common.Domain.Trading.Deals
{
	public interface ILightDealRepository : ILoadingStatusProvider
    {
		Repositories.Collections.IRepositoryItems<Common.Domain.Deals.IClosingLightDeal> Items { get; }

		event Action<Common.Domain.Deals.IClosingLightDeal> Received;
    }
}
