namespace Common.Domain.TrendBars
{
	/// <summary>
	/// Explicit values; keep them fixed.
	/// </summary>
	public enum RoundedTo
	{
		/// <summary>  Round two dates. </summary>
		Closest = 0,
		/// <summary>  Round date to the left . </summary>
		Left = 1,
		/// <summary>  Round date to the right. </summary>
		Right = 2
	}
}
