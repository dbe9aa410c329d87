namespace Common.Domain.Symbols.Trend
{
	/// <summary>
	/// Same covers quotes that do not move the price either way.
	/// </summary>
	public enum TrendDirection
	{
		Up,
		Down,
		Same,
		/// <summary>The name 011's views and converters use for Same.</summary>
		NoTrend = Same
	}
}
