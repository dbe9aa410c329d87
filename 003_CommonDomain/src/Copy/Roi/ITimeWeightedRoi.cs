/*
 * One point of a return series: a timestamp paired with a decimal rate value.
 */
using System;

namespace Common.Domain.Copy.Roi
{
	public interface ITimeWeightedRoi
	{
		DateTime DateTime { get; }
		decimal ValueInRate { get; }
	}
}
