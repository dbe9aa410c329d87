/*
 * Maps a text drawing's saved state onto named values for persistence, one entry per property,
 * each pairing a name with a getter and a setter on TextMemento.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Text
{
	public class TextMementoMap : ClassMap<TextMemento>
	{
		public TextMementoMap()
		{
			Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
			Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
			// The top-left point is flattened into two named values. Both the getter and the
			// setter reach through TopLeftPointMemento, so it must be non-null when saving and
			// when loading.
			Map("TopLeftPointMementoPrice", m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
			Map("TopLeftPointMementoDateTime", m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);
			Map("WidthInDp", m => m.WidthInDp, (m, value) => m.WidthInDp = value);
			Map("HeightInDp", m => m.HeightInDp, (m, value) => m.HeightInDp = value);
			Map("Text", m => m.Text, (m, value) => m.Text = value);
			Map("TextSize", m => m.TextSize, (m, value) => m.TextSize = value);
			Map("IsItalic", m => m.IsItalic, (m, value) => m.IsItalic = value);
			Map("IsBold", m => m.IsBold, (m, value) => m.IsBold = value);
			Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
			Map("TextColorOpacityPercent", m => m.TextColorOpacityPercent, (m, value) => m.TextColorOpacityPercent = value);
			Map("BackgroundColorOpacityPercent", m => m.BackgroundColorOpacityPercent, (m, value) => m.BackgroundColorOpacityPercent = value);
			Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
			Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
			Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
			// Colours are objects and are mapped as references, not as plain values.
			MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
			MapAsReference("TextColor", m => m.TextColor, (m, value) => m.TextColor = value);
			MapAsReference("BackgroundColor", m => m.BackgroundColor, (m, value) => m.BackgroundColor = value);
			// Stored as the enum's int value, so MagnetType members must keep their numbers for
			// saved drawings to load with the same magnet.
			MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = value);
		}
	}
}
