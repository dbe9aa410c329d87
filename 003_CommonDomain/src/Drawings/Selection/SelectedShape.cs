namespace Common.Domain.Drawings.Selection
{
	/// <summary>
	/// The part of a drawing the user has picked: nothing, or one handle (or the frame) of a
	/// drawing kind. Two selections are equal when kind and handle are.
	/// </summary>
	public abstract record SelectedShape
	{
		public static SelectedShape Nothing { get; } = new Nothing();
	}

	public sealed record Nothing : SelectedShape;

	/// <summary>A selection whose handle is a value of <typeparamref name="T"/>.</summary>
	public abstract record SelectedShape<T>(T Value) : SelectedShape;

	public sealed record SelectedBeam(BeamSelectedShape Value) : SelectedShape<BeamSelectedShape>(Value);

	public sealed record SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape Value) : SelectedShape<EquidistantPriceChannelSelectedShape>(Value);

	public sealed record SelectedFibonacciRetracement(BeamSelectedShape Value) : SelectedShape<BeamSelectedShape>(Value);

	public sealed record SelectedFibonacciExpansion(FibonacciExpansionSelectedShape Value) : SelectedShape<FibonacciExpansionSelectedShape>(Value);

	public sealed record SelectedFibonacciArc(BeamSelectedShape Value) : SelectedShape<BeamSelectedShape>(Value);

	public sealed record SelectedFibonacciTimezones(BeamSelectedShape Value) : SelectedShape<BeamSelectedShape>(Value);

	public sealed record SelectedFibonacciFan(BeamSelectedShape Value) : SelectedShape<BeamSelectedShape>(Value);

	public sealed record SelectedText(RectangleSelectedShape Value) : SelectedShape<RectangleSelectedShape>(Value);

	public sealed record SelectedRectangle(RectangleSelectedShape Value) : SelectedShape<RectangleSelectedShape>(Value);

	public sealed record SelectedEllipse(RectangleSelectedShape Value) : SelectedShape<RectangleSelectedShape>(Value);

	public sealed record SelectedTriangle(TriangleSelectedShape Value) : SelectedShape<TriangleSelectedShape>(Value);

	public sealed record SelectedPitchfork(PitchforkSelectedShape Value) : SelectedShape<PitchforkSelectedShape>(Value);

	public sealed record SelectedHorizontalLine : SelectedShape;

	public sealed record SelectedVerticalLine : SelectedShape;
}
