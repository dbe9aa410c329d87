using Android.Content.Res;
using Android.Graphics;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public sealed partial class MaterialIncrementableNumericControl
    {
        /// <summary>The hint's colour while the field is not focused (the chart's settings rows follow the chart theme).</summary>
        public Color DefaultHintColor
        {
            set => TextInputLayout.DefaultHintTextColor = ColorStateList.ValueOf(value);
        }

        /// <summary>The hint's colour while the field is focused.</summary>
        public Color ActiveHintColor
        {
            set => TextInputLayout.HintTextColor = ColorStateList.ValueOf(value);
        }

        /// <summary>The value's colour, also tinting the step buttons.</summary>
        public Color TextColor
        {
            set
            {
                EditText.SetTextColor(value);
                IncrementButton.SetColorFilter(value);
                DecrementButton.SetColorFilter(value);
            }
        }

        /// <summary>The field's border in the theme's variant.</summary>
        public void SetTheme(Theme theme)
        {
            TextInputLayout.SetBackgroundResource(theme == Theme.Dark ? Resource.Drawable.IncrementableNumericControlBorderDark : Resource.Drawable.IncrementableNumericControlBorderLight);
        }
    }
}
