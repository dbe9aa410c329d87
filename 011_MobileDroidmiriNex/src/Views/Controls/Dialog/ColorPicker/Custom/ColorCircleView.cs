/*
 * Draws one round colour swatch that is bound to an IColorViewModel. The circle is filled with the
 * model's Argb and ringed with a border, and a second outer ring is added while the model reports
 * IsSelected. A click runs SelectCommand. The border colour, border width and selection gap are
 * read once from XML attributes. Paints come from the shared PaintCache by key, so the view
 * neither creates nor disposes them.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("ctrader.ColorCircleView")]
    public sealed class ColorCircleView : BindableViewWithoutLayout<ColorCircleView, IColorViewModel>
    {
        /// <summary>
        /// When an XML attribute is missing, these fields default to a transparent border and to
        /// zero width and zero gap.
        /// </summary>
        private readonly Color _borderColor;
        private readonly float _borderWidth;
        private readonly float _selectionPadding;

        private Argb _circleArgb;
        private bool _isSelected;

        public ColorCircleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorCircleView);
            _borderColor = styledAttributes.GetColor(Resource.Styleable.ColorCircleView_cc_border_color, Color.Transparent);
            _borderWidth = styledAttributes.GetDimension(Resource.Styleable.ColorCircleView_cc_border_width, 0);
            _selectionPadding = styledAttributes.GetDimension(Resource.Styleable.ColorCircleView_cc_selection_padding, 0);
        }

        [UsedImplicitly]
        public Argb CircleArgb
        {
            get => _circleArgb;
            set
            {
                // Equal values are ignored, so re-binding the same colour or selection state does
                // not redraw.
                if (_circleArgb == value)
                {
                    return;
                }
                _circleArgb = value;
                Invalidate();
            }
        }

        [UsedImplicitly]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The view properties follow the model one way through the bindings, and clicks and the
        /// enabled state are wired to SelectCommand.
        /// </summary>
        protected override void CreateBindings(BindingDescriptionSet<ColorCircleView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(this, view => view.CircleArgb, model => model.Argb)
                .BindProperty(this, view => view.IsSelected, model => model.IsSelected)
                .BindClickAndEnability(this, model => model.SelectCommand);
        }

        private Paint CreateOutlinePaint()
        {
            // The outline key depends only on the readonly border settings, so every call returns
            // the same cached paint.
            var key = new PaintKey(_borderColor.AsArgb(), _borderWidth);
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateFillPaint()
        {
            // The fill key changes with CircleArgb, so each distinct swatch colour maps to its own
            // cached immutable paint.
            var key = new PaintKey(CircleArgb, 0, FillType.FillAndStroke, true, 0f, default, null, false);
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        public override void Draw(Canvas canvas)
        {
            // The centre uses integer division, and the radii are based on the shorter side so the
            // circle fits a non-square view.
            var (x, y) = (Width / 2, Height / 2);
            var size = Math.Min(Width, Height);
            // Subtracting half the border width keeps a stroke centred on the radius inside the
            // view. Example: a 40 px view with a 2 px border and a 4 px gap gives an outer ring at
            // 19, a border ring at 15 and a fill radius of 14.
            var circleOuterRadius = size / 2f - _borderWidth / 2;
            var circleRadius = size / 2f - _selectionPadding - _borderWidth / 2;
            var fillPaint = CreateFillPaint();
            var outlinePaint = CreateOutlinePaint();

            // The fill radius is reduced by another half border width, so the fill ends where the
            // inner edge of the border ring begins.
            canvas.DrawCircle(x, y, circleRadius - _borderWidth / 2, fillPaint);
            canvas.DrawCircle(x, y, circleRadius, outlinePaint);
            // The outer ring is drawn only when the swatch is selected, and it is separated from
            // the border ring by the selection padding.
            if (IsSelected)
            {
                canvas.DrawCircle(x, y, circleOuterRadius, outlinePaint);
            }
        }
    }
}
