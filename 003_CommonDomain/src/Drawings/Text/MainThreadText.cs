/*
 * Presents a TextMemento as a text drawing on the main thread. Every property reads and writes the
 * memento directly, and each setter calls RaiseSettingsChanged after a write. Colors are converted
 * with ToPclColor on read and ToColorMemento on write. The three opacity setters reject values
 * outside their Min/Max pair of 0 and 100 by throwing InvalidOperationException.
 */
using Common.Domain.Extensions;
using Core.Framework.Extension.System;
using System;

namespace Common.Domain.Drawings.Text
{
	public sealed class MainThreadText : MainThreadDrawingBase<TextMemento>, IMainThreadText
	{
		public MainThreadText(TextMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
		{
			// The top-left point is built once, from the memento's point memento, and cannot be
			// replaced afterwards.
			TopLeftPoint = new PointWithMemento(memento.TopLeftPointMemento);
		}

		public Color TextColor
		{
			get => Memento.TextColor.ToPclColor();
			// Unlike the other setters there is no equality check, so assigning the same color
			// still raises the settings event.
			set
			{
				Memento.TextColor = value.ToColorMemento();
				RaiseSettingsChanged();
			}
		}

		public Color BackgroundColor
		{
			get => Memento.BackgroundColor.ToPclColor();
			set
			{
				Memento.BackgroundColor = value.ToColorMemento();
				RaiseSettingsChanged();
			}
		}

		/// <summary>
		/// 0 -- 100 %
		/// </summary>
		public int OpacityPercent
		{
			get => Memento.OpacityPercent;
			set
			{
				// The equality check comes before the range check, so assigning the current value
				// returns quietly. Assigning 150 throws and leaves the memento and listeners
				// untouched.
				if (Memento.OpacityPercent == value) return;
				if (value < MinOpacity || value > MaxOpacity) throw new InvalidOperationException("Invalid text opacity percent");
				Memento.OpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public int MinOpacity => 0;
		public int MaxOpacity => 100;

		/// <summary>
		/// 0 -- 100 %
		/// </summary>
		public int TextColorOpacityPercent
		{
			get => Memento.TextColorOpacityPercent;
			set
			{
				if (Memento.TextColorOpacityPercent == value) return;
				if (value < MinTextOpacity || value > MaxTextOpacity) throw new InvalidOperationException("Invalid text border opacity percent");
				Memento.TextColorOpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public int MinTextOpacity => 0;
		public int MaxTextOpacity => 100;

		/// <summary>
		/// 0 -- 100 %
		/// </summary>
		public int BackgroundColorOpacityPercent
		{
			get => Memento.BackgroundColorOpacityPercent;
			set
			{
				if (Memento.BackgroundColorOpacityPercent == value) return;
				if (value < MinBackgroundOpacity || value > MaxBackgroundOpacity) throw new InvalidOperationException("Invalid text background color opacity percent");
				Memento.BackgroundColorOpacityPercent = value;
				RaiseSettingsChanged();
			}
		}

		public int MinBackgroundOpacity => 0;
		public int MaxBackgroundOpacity => 100;

		public override DrawingType DrawingType => DrawingType.Text;
		public IPoint TopLeftPoint { get; }

		public double WidthInDp
		{
			get => Memento.WidthInDp;
			set
			{
				// Exact double comparison; no range is enforced, so zero or negative sizes are
				// stored as given.
				if (Memento.WidthInDp == value) return;
				Memento.WidthInDp = value;
				RaiseSettingsChanged();
			}
		}

		public double HeightInDp
		{
			get => Memento.HeightInDp;
			set
			{
				if (Memento.HeightInDp == value) return;
				Memento.HeightInDp = value;
				RaiseSettingsChanged();
			}
		}

		public string Text
		{
			get => Memento.Text;
			set
			{
				// String equality by value; null is accepted and stored like any other text.
				if (Memento.Text == value) return;
				Memento.Text = value;
				RaiseSettingsChanged();
			}
		}

		public int TextSize
		{
			get => Memento.TextSize;
			set
			{
				if (Memento.TextSize == value) return;
				Memento.TextSize = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsItalic
		{
			get => Memento.IsItalic;
			set
			{
				if (Memento.IsItalic == value) return;
				Memento.IsItalic = value;
				RaiseSettingsChanged();
			}
		}

		public bool IsBold
		{
			get => Memento.IsBold;
			set
			{
				if (Memento.IsBold == value) return;
				Memento.IsBold = value;
				RaiseSettingsChanged();
			}
		}
	}
}
