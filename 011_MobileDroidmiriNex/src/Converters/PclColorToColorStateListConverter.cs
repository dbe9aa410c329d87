/*
 * Wraps one domain color, converted to an Android color, in a ColorStateList that uses it for
 * every state.
 */
using System;
using Android.Content.Res;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
  public static class PclColorToColorStateListConverter
  {
    public static ColorStateList Convert(Color value) => ColorStateList.ValueOf(value.ToAndroidColor());
  }
}
