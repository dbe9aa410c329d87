using Core.Framework.Extension.System;

namespace Common.Domain.Chart
{
	/// <summary>
	/// How a chart line is drawn: its colour, its width in device-independent units and its dash
	/// (0 for a solid line).
	/// </summary>
	public readonly struct LineParameters
	{
		public LineParameters(Argb argb, double widthInDiu, float dash = 0)
		{
			Argb = argb;
			WidthInDiu = widthInDiu;
			Dash = dash;
		}

		public Argb Argb { get; }

		public double WidthInDiu { get; }

		public float Dash { get; }
	}
}
