/*
 * Holds a position's gross profit, net profit and net profit without closing commissions as
 * nullable values. Subscribers are notified through Updated whenever UpdateFrom overwrites the
 * values or Reset clears them. Null means no profit is known, which is the state after the
 * parameterless constructor or after Reset.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade.Calculations
{
    public class PositionProfits : IPositionProfits
    {
        public event Action Updated;

        /// <summary>
        /// Setting the values here does not raise Updated.
        /// </summary>
        public PositionProfits(decimal grossProfit, decimal netProfit, decimal netProfitWithoutClosingCommissions)
        {
            GrossProfit = grossProfit;
            NetProfit = netProfit;
            NetProfitWithoutClosingCommissions = netProfitWithoutClosingCommissions;
        }

        public PositionProfits() { }

        public decimal? GrossProfit { get; private set; }
        public decimal? NetProfit { get; private set; }

        public decimal? NetProfitWithoutClosingCommissions { get; private set; }

        public void UpdateFrom(IPositionProfits other)
        {
            GrossProfit = other.GrossProfit;
            NetProfit = other.NetProfit;
            NetProfitWithoutClosingCommissions = other.NetProfitWithoutClosingCommissions;
            Updated.Raise();
        }

        public void Reset()
        {
            GrossProfit = null;
            NetProfit = null;
            NetProfitWithoutClosingCommissions = null;
            Updated.Raise();
        }
    }
}
