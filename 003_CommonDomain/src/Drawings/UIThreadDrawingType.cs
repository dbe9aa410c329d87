/*
 * Drawing kinds on the UI thread. They are coarser than DrawingType, since one Pitchfork value
 * covers its three pitchfork kinds.
 */
namespace Common.Domain.Drawings
{
	public enum UIThreadDrawingType
	{
		Beam,
		FibonacciRetracement,
		Rectangle,
		Text,
		Ellipse,
		VerticalLine,
		EquidistantPriceChannel,
		HorizontalLine,
		ArrowLine,
		Triangle,
		Pitchfork,
		FibonacciArc,
		FibonacciExpansion,
		FibonacciTimezones,
		FibonacciFan,
	}
}
