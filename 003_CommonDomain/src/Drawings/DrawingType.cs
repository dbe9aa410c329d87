/*
 * Chart drawing kinds. UIThreadDrawingType has a single Pitchfork value where this enum has three
 * pitchfork kinds.
 */
namespace Common.Domain.Drawings
{
	public enum DrawingType
	{
		HorizontalLine,
		VerticalLine,
		TrendLine,
		Ray,
		FibonacciRetracement,
		FibonacciExpansion,
		EquidistantPriceChannel,
		Rectangle,
		Text,
		Ellipse,
		ArrowLine,
		Triangle,
		PitchforkAndrews,
		PitchforkSchiff,
		PitchforkModifiedSchiff,
		FibonacciArc,
		FibonacciTimezones,
		FibonacciFan
	}
}
