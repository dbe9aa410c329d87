/*
 * Holds the settings of a text drawing being created: the box it fills, its text and font style,
 * and the text and background colours with their opacities. Every settable property goes through
 * Set. Set stores a new value and raises the base's settings-changed notification only when the
 * value differs, so listeners see one notification per real change.
 */
using System.Collections.Generic;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.Text
{
	/// <summary>
	/// A text drawing before placement; the colour and opacity of the base are the border's.
	/// </summary>
	public sealed class MainThreadTextPrototype : DrawingWithOpacityPrototypeBase, IMainThreadText
	{
		private double _widthInDp;
		private double _heightInDp;
		private string _text;
		private int _textSize;
		private bool _isItalic;
		private bool _isBold;
		private Color _textColor;
		private int _textColorOpacityPercent;
		private Color _backgroundColor;
		private int _backgroundColorOpacityPercent;

		public MainThreadTextPrototype(string symbolName, string instanceId, MagnetType magnetType, Color borderColor, int borderOpacity,
			Color textColor, int textOpacity, Color backgroundColor, int backgroundOpacity, int textSize)
			: base(symbolName, instanceId, magnetType, borderColor, borderOpacity, 1, 0, 100)
		{
			// Fields are assigned directly here, bypassing Set, so constructing raises no settings
			// change; width, height and text start at 0, 0 and null.
			_textColor = textColor;
			_textColorOpacityPercent = textOpacity;
			_backgroundColor = backgroundColor;
			_backgroundColorOpacityPercent = backgroundOpacity;
			_textSize = textSize;
			// The point is created once and never replaced; changes to its coordinates do not pass
			// through Set.
			TopLeftPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.Text;
		public IPoint TopLeftPoint { get; }
		public double WidthInDp { get => _widthInDp; set => Set(ref _widthInDp, value); }
		public double HeightInDp { get => _heightInDp; set => Set(ref _heightInDp, value); }
		public string Text { get => _text; set => Set(ref _text, value); }
		public int TextSize { get => _textSize; set => Set(ref _textSize, value); }
		public bool IsItalic { get => _isItalic; set => Set(ref _isItalic, value); }
		public bool IsBold { get => _isBold; set => Set(ref _isBold, value); }
		public Color TextColor { get => _textColor; set => Set(ref _textColor, value); }
		public int TextColorOpacityPercent { get => _textColorOpacityPercent; set => Set(ref _textColorOpacityPercent, value); }
		/// <summary>
		/// The setters store any int: the 0 to 100 range is only advertised through these bounds
		/// and is not enforced.
		/// </summary>
		public int MinTextOpacity => 0;
		public int MaxTextOpacity => 100;
		public Color BackgroundColor { get => _backgroundColor; set => Set(ref _backgroundColor, value); }
		public int BackgroundColorOpacityPercent { get => _backgroundColorOpacityPercent; set => Set(ref _backgroundColorOpacityPercent, value); }
		public int MinBackgroundOpacity => 0;
		public int MaxBackgroundOpacity => 100;

		private void Set<T>(ref T field, T value)
		{
			// Default equality compares strings by value, so assigning the same text again raises
			// nothing.
			if (EqualityComparer<T>.Default.Equals(field, value)) return;
			field = value;
			RaiseSettingsChanged();
		}
	}
}
