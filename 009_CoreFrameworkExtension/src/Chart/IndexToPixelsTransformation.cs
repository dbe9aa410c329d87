namespace Core.Framework.Extension.Chart;

/// <summary>
/// Spreads a number of points evenly over a width: the first at the left edge, the last at the right.
/// </summary>
public readonly struct IndexToPixelsTransformation
{
	private readonly float _step;

	public IndexToPixelsTransformation(float width, int count)
	{
		_step = count > 1 ? width / (count - 1) : 0;
	}

	public float GetPixelByIndex(int index) => index * _step;
}
