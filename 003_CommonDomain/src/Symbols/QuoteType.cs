/*
 * Bit flags for quote fields that can be combined; All sets every bit, so 1+2+4+8+16 = 31.
 */
using System;

namespace Common.Domain.Symbols {
	[Flags]
	public enum QuoteType {
		Bid = 1,
		Ask = 2,
		High = 4,
		Low = 8,
		Open = 16,
		All = Open | Low | High | Ask | Bid
	}
}
