/*
 * Switches a text view to the next entry of a fixed typeface list while a bound flag is true, and
 * back to its original typeface when it is false. The list holds three typefaces built from two
 * font resources. The typeface the view had at construction is looked up in the list by IndexOf,
 * and true selects the entry after it.
 */
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class TextViewIsSelectedFontFamilyBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        private readonly Typeface _defaultTypeface;
        private readonly Typeface[] _map =
        {
            Typeface.Create(Application.Context.Resources.GetFont(Resource.Font.museo_sans_rounded_300), TypefaceStyle.Normal),
            Typeface.Create(Application.Context.Resources.GetFont(Resource.Font.museo_sans_rounded_500), TypefaceStyle.Normal),
            Typeface.Create(Application.Context.Resources.GetFont(Resource.Font.museo_sans_rounded_500), TypefaceStyle.Bold),
        };

        public TextViewIsSelectedFontFamilyBinding(TextView target) : base(target)
        {
            _defaultTypeface = TextView.Typeface;
        }

        private TextView TextView => Target;

        protected override void SetValueImpl(TextView target, bool value)
        {
            var index = _map.IndexOf(_defaultTypeface);

            // Example: a default found at index 0 selects the entry at index 1. A default not in
            // the list gives -1 and falls to the else branch, which keeps the default.
            if (value && index >= 0 && index < _map.Length)
            {
                try
                {
                    var typeface = _map[index + 1];
                    TextView.Typeface = typeface;
                }
                catch (System.IndexOutOfRangeException ex)
                {
                    var logger = LoggerFactory.GetClassLogger(nameof(TextViewIsSelectedFontFamilyBinding));
                    logger.Info($"Error handled. index={index}. View id = {TextView?.Id}");
                    logger.InfoException(ex, "IndexOutOfRangeException in binding");
                    logger.DevError("Index out of range in binding.");
                }
            }
            else
            {
                TextView.Typeface = _defaultTypeface;
            }
        }
    }
}
