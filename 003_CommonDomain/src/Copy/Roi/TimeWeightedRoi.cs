/*
 * Pairs a date and time with a period return expressed as a rate.
 */
using System;

namespace Common.Domain.Copy.Roi
{
	public class TimeWeightedRoi : ITimeWeightedRoi
	{
		public TimeWeightedRoi(DateTime dateTime, decimal value)
		{
			DateTime = dateTime;
			ValueInRate = value;
		}

		public DateTime DateTime { get; }
		public decimal ValueInRate { get; }
	}
}
