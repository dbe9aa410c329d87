/*
 * Adds an opacity setting, in percent, to the main-thread drawing prototype base. Changing the
 * opacity raises the base's SettingsChanged event. The upper bound is fixed at construction, and
 * the lower bound is always 0.
 */
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings
{
	public abstract class DrawingWithOpacityPrototypeBase : MainThreadDrawingPrototypeBase
	{
		private int _opacityPercent;

		protected DrawingWithOpacityPrototypeBase(string symbolName, string instanceId, MagnetType magnetType,
			Color defaultColor, int opacity, int lineWidth, int lineDash, int maxOpacity)
			: base(symbolName,
				instanceId, magnetType, defaultColor,
				lineWidth,
				lineDash)
		{
			MaxOpacity = maxOpacity;
			// The field starts at 0, so this assignment raises SettingsChanged during construction
			// only when opacity is nonzero, and no handler can be attached yet at that point.
			OpacityPercent = opacity;
		}

		public int OpacityPercent
		{
			get { return _opacityPercent; }
			set
			{
				// Equal values return early, so setting the same opacity again does not fire
				// SettingsChanged.
				if (_opacityPercent == value)
				{
					return;
				}
				_opacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public int MinOpacity
		{
			get { return 0; }
		}

		public int MaxOpacity { get; }
	}
}
