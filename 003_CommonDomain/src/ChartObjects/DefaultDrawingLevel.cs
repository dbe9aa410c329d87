namespace Common.Domain.ChartObjects
{
	/// <summary>
	/// A level that a drawing kind offers out of the box: its value (a ratio) and whether it is shown.
	/// </summary>
	public sealed class DefaultDrawingLevel
	{
		public DefaultDrawingLevel(double value, bool isEnabled)
		{
			Value = value;
			IsEnabled = isEnabled;
		}

		public double Value { get; }

		public bool IsEnabled { get; }
	}
}
