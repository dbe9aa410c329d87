/*
 * Maps a KYC title style to the Android style resource for the spinner's title text. DefaultStyle
 * and LabelStyle each get their own style, and any other value throws ArgumentOutOfRangeException.
 * It is a static helper, not a binding converter.
 */
using System;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TitleStyleToSpinnerTitleStyleIdConverter
    {
        public static int Convert(TitleStyle value)
        {
            switch (value)
            {
                case TitleStyle.DefaultStyle:
                    return Resource.Style.kyc_textview_spinner_default;
                
                case TitleStyle.LabelStyle:
                    return Resource.Style.kyc_textview_spinner_labelstyle;
                
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
