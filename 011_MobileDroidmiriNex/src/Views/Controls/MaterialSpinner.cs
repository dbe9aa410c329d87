/*
 * A dropdown field built from an inflated TextInputLayout that wraps an AutoCompleteTextView. The
 * text view's adapter is a MaterialBindableSpinnerAdapter. Text, Hint, ItemsSource and the box
 * colour are passed through to those inner views. Text is normalized on every change: text equal
 * to a raw item's ToString is replaced with that item's converted display text, and TextChanged is
 * raised only for the final text. The change handler is attached when the view is attached to a
 * window and removed when it is detached.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Debug = System.Diagnostics.Debug;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [global::Android.Runtime.Register("ctrader.MaterialSpinner")]
    public sealed class MaterialSpinner : FrameLayout
    {
        public MaterialSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.material_spinner, this, true);

            // Reads the optional textSize attribute as a pixel dimension.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs, new int[]{Resource.Attribute.textSize}))
            {
                var textSize = typedArray.Array.GetDimensionPixelSize(0);
                
                // The attribute is applied only when it is present; otherwise the layout's own
                // text size stays.
                if (textSize != null)
                {
                    EditText.SetTextSize(ComplexUnitType.Px, textSize.Value);
                }
                
                // InputTypes.Null blocks typing, so values come only from the dropdown or from the
                // Text property.
                EditText.InputType = InputTypes.Null;
                // Owner = this makes the rows follow this control's Enabled state. The dropdown
                // rows and the selected view use the same one-line layout.
                EditText.Adapter = new MaterialBindableSpinnerAdapter(context)
                {
                    Owner = this,
                    DropDownItemTemplateId = Resource.Layout.material_dropdown_item_1line, 
                    ItemTemplateId = Resource.Layout.material_dropdown_item_1line
                };

            }
        }

        public MaterialBindableSpinnerAdapter Adapter => (MaterialBindableSpinnerAdapter)EditText.Adapter;

        public string Text
        {
            get => EditText!.Text;

            [UsedImplicitly]
            set => EditText!.Text = value;
        }
        
        public string Hint
        {
            get => TextInputLayout!.Hint;
            set => TextInputLayout!.Hint = value;
        }

        public Color BoxBackgroundColor
        {
            get => _boxBackgroundColor;
            set
            {
                _boxBackgroundColor = value;
                
                TextInputLayout!.SetBoxBackgroundColorStateList(Android.Content.Res.ColorStateList.ValueOf(_boxBackgroundColor));
            }
        }

        [SetToNullAfterBinding]
        public IEnumerable? ItemsSource
        {
            get => Adapter.ItemsSource;
            [UsedImplicitly]
            set => Adapter.ItemsSource = value;
        }
        
        [UsedImplicitly]
        public event EventHandler TextChanged;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            EditText!.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object? sender, EventArgs e)
        {
            // For example, with a raw item whose ToString is "1" and a converter that outputs
            // "One", typed text "1" is replaced by "One" and the handler returns. Setting Text
            // re-enters this handler, which then raises TextChanged once with "One".
            if (Adapter.IsRawValue(EditText.Text, out var index))
            {
                var newText = Adapter.GetItemText(index);

                // Without this check, an item whose display text equals its raw text would be set
                // again and again in a loop.
                if (EditText.Text != newText)
                {
                    EditText.Text = newText;
                    return;
                }
            }

            TextChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            // Removes the handler added in OnAttachedToWindow, so a view that is reattached does
            // not subscribe twice.
            EditText!.TextChanged -= OnTextChanged;
            
            base.OnDetachedFromWindow();
        }

        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.TextInputLayout);
        private AutoCompleteTextView EditText => FindViewById<AutoCompleteTextView>(Resource.Id.EditText);
        private Color _boxBackgroundColor;
    }
}
