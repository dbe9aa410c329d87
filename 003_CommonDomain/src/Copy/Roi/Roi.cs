/*
 * Holds one cumulative ROI point, in percent, at a date and time.
 */
using System;

namespace Common.Domain.Copy.Roi
{
	public readonly struct Roi
	{
		public Roi(DateTime dateTime, double roiValueInPercent)
		{
			DateTime = dateTime;
			RoiValueInPercent = roiValueInPercent;
		}

		public DateTime DateTime { get; }
		public double RoiValueInPercent { get; }

		/// <summary>
		/// True only for a point equal to default(Roi).
		/// </summary>
		public bool IsDefault()
		{
			return DateTime == default(DateTime)
			       && RoiValueInPercent == 0;
		}
	}
}
