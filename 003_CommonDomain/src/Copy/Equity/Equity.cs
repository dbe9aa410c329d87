/*
 * An immutable equity snapshot at one point in time, holding equity, balance, and the minimum and
 * maximum equity.
 */
using System;

namespace Common.Domain.Copy.Equity
{
	public readonly struct Equity
	{
		public Equity(DateTime dateTime, double equityValue, double balance, double minEquity, double maxEquity)
		{
			DateTime = dateTime;
			EquityValue = equityValue;
			Balance = balance;
			MinEquity = minEquity;
			MaxEquity = maxEquity;
		}

		public DateTime DateTime { get; }
		public double EquityValue { get; }
		public double MaxEquity { get; }
		public double MinEquity { get; }
		public double Balance { get; }

		/// <summary>
		/// True only when the date and all four numbers are zero, as in default(Equity). A real
		/// point with zero values but a set date does not count.
		/// </summary>
		public bool IsDefault() => DateTime == default &&
								   EquityValue == 0 &&
								   MaxEquity == 0 &&
								   MinEquity == 0 &&
								   Balance == 0;
	}
}
