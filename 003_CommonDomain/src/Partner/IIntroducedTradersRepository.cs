/*
 * A range repository of introduced traders. RequestItems takes no parameters, and UpdateRebate
 * returns a promise of the server result.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Partner
{
    public interface IIntroducedTradersRepository : ICustomRangeRepository<IntroducedTrader>
    {
        void RequestItems();

        IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate);
    }
}
