using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.Text
{
	/// <summary>
	/// Saved state of a text drawing. Color and OpacityPercent of the base hold the border.
	/// </summary>
	public class TextMemento : DrawingMementoWithOpacity
	{
		public PointMemento TopLeftPointMemento { get; set; } = new PointMemento();
		public double WidthInDp { get; set; }
		public double HeightInDp { get; set; }
		public string Text { get; set; }
		public int TextSize { get; set; }
		public bool IsItalic { get; set; }
		public bool IsBold { get; set; }
		public ColorMemento TextColor { get; set; } = new ColorMemento();
		public int TextColorOpacityPercent { get; set; }
		public ColorMemento BackgroundColor { get; set; } = new ColorMemento();
		public int BackgroundColorOpacityPercent { get; set; }
	}
}
