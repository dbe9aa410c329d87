/*
 * Draws a row of filled dots, one of them highlighted, and sizes itself to fit the number of dots.
 * Setting DotsCount recomputes the layout width and height and redraws. Setting ActiveDotIndex
 * only redraws. The two dot colors are read once, on the first draw.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.DotsIndicatorControl")]
	public class DotsIndicatorControl : FrameLayout
	{
		private const int DotRadiusInDiu = 2;

		private const int SpaceBetweenDotsInDiu = 8;

		private Color? _activeDotColor;

		private int _activeDotIndex;

		private Color? _inactiveDotColor;

		private int _dotsCount = 1;

		public int ActiveDotIndex
		{
			get
			{
				return _activeDotIndex;
			}
			set
			{
				// Setting the current value returns early and negative values throw. An index at
				// or beyond DotsCount is accepted and simply highlights no dot.
				if (_activeDotIndex != value)
				{
					if (value < 0)
					{
						throw new ArgumentException("ActiveDotIndex must be above zero or equal");
					}
					_activeDotIndex = value;
					Invalidate();
				}
			}
		}

		public int DotsCount
		{
			get
			{
				return _dotsCount;
			}
			set
			{
				if (_dotsCount != value)
				{
					if (value < 0)
					{
						throw new ArgumentException("DotsCount must be above zero or equal");
					}
					_dotsCount = value;
					RecalculateViewSize();
					Invalidate();
				}
			}
		}

		public DotsIndicatorControl(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		private void UpdateColorsIfNeed()
		{
			// Both colors are assigned together, so checking only the active one is enough.
			if (!_activeDotColor.HasValue)
			{
				_activeDotColor = this.GetMaterialColor(2130903324);
				_inactiveDotColor = this.GetMaterialColor(2130903321);
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// ViewGroups skip OnDraw by default; clearing the will-not-draw flag lets the dots
			// render.
			SetWillNotDraw(willNotDraw: false);
			RecalculateViewSize();
			Invalidate();
		}

		private void RecalculateViewSize()
		{
			int dotRadius = 2.ToPixels().Round().ToInt();
			int spaceBetweenDots = 8.ToPixels().Round().ToInt();
			// Width is DotsCount dot diameters plus DotsCount minus 1 gaps. With a 4px radius, a
			// 16px gap and 3 dots it is 24 + 32 = 56px, and the height is one diameter, 8px.
			// Checked arithmetic throws on overflow instead of wrapping.
			LayoutParameters.Width = checked(2 * dotRadius * DotsCount + spaceBetweenDots * (DotsCount - 1));
			LayoutParameters.Height = checked(2 * dotRadius);
			RequestLayout();
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			UpdateColorsIfNeed();
			int dotRadius = 2.ToPixels().Round().ToInt();
			// Each dot advances by one diameter plus one gap. With the numbers above the step is
			// 24 and the centers fall at 4, 28 and 52, so the last dot ends exactly at the 56px
			// width.
			int dotStep = checked(2 * dotRadius + 8.ToPixels().Round().ToInt());
			for (int dotIndex = 0; dotIndex < _dotsCount; dotIndex++)
			{
				int centerX = checked(dotStep * dotIndex + dotRadius);
				Paint paint = ((dotIndex == ActiveDotIndex) ? PaintCache.Instance.GetImmutableFillPaint(_activeDotColor.Value) : PaintCache.Instance.GetImmutableFillPaint(_inactiveDotColor.Value));
				canvas.DrawCircle(centerX, dotRadius, dotRadius, paint);
			}
		}
	}
}
