/*
 * Value pair of a distance in points and in pips; CreateVoid yields both as zero, the same as
 * default(Distance).
 */
namespace Common.Domain.Symbols.Distances
{
	public struct Distance
	{
		public static Distance CreateVoid()
		{
			return new Distance();
		}

		public Distance(decimal valueInPoints, decimal valueInPips)
		{
			ValueInPoints = valueInPoints;
			ValueInPips = valueInPips;
		}

		public decimal ValueInPoints { get; }
		public decimal ValueInPips { get; }
	}
}
