/*
 * Mutable record of one swap calculation: its time, the charged and current swap amounts, and an
 * optional deposit currency.
 */
namespace Common.Domain.NewPositions
{
	using System;

	using JetBrains.Annotations;

	public class SwapCalculationRecord : ISwapCalculationRecord
	{
		public decimal ChargedSwap { get; set; }

		public decimal CurrentSwap { get; set; }

		public DateTime DateTime { get; set; }

		[CanBeNull]
		public string DepositCurrency { get; set; }
	}
}
