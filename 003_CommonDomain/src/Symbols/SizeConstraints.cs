namespace Common.Domain.Symbols
{
	/// <summary>
	/// The smallest, largest and step size of an order, in one unit (lots, units or stake).
	/// </summary>
	public class SizeConstraints : ISizeConstraints
	{
		public SizeConstraints(decimal min, decimal max, decimal step)
		{
			Min = min;
			Max = max;
			Step = step;
		}

		public decimal Min { get; }
		public decimal Max { get; }
		public decimal Step { get; }
	}
}
