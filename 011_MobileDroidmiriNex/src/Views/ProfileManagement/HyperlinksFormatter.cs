/*
 * Turns a sequence of hyperlink view models into one styled text. Each title is underlined, tinted
 * with the theme's primary color and tagged with a CommandSpan carrying that item's Command, and
 * the titles are joined with a comma and a space.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.Hyperlink;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public static class HyperlinksFormatter
    {
        /// <summary>
        /// One UnderlineSpan instance is shared across every title and every call; Android keeps a
        /// single range per span object, so each title gets its own wrapped copy.
        /// </summary>
        private static readonly UnderlineSpan _underlineSpan = new UnderlineSpan();

        /// <summary>
        /// The view is used only to resolve the theme color. An empty sequence yields an empty
        /// builder.
        /// </summary>
        public static ISpannable Convert(IEnumerable<IHyperlinkViewModel> hyperlinks, View view)
        {
            var foregroundSpan = new ForegroundColorSpan(view.GetMaterialColor(Resource.Attribute.colorPrimary));

            var resultSpannable = new SpannableStringBuilder();
            // The sequence is materialized once, so the loop and the IsLast check work on the same
            // list.
            var hyperlinksList = hyperlinks.ToList();
            foreach (var hyperlinkViewModel in hyperlinksList)
            {
                var selectableSpannableString = new SpannableString(hyperlinkViewModel.Title);
                var textLength = hyperlinkViewModel.Title.Length;

                var commandSpan = new CommandSpan { Command = hyperlinkViewModel.Command };
                // Spans are set on offsets local to this title, and Append shifts them to where
                // the title lands. For example, titles "A" and "Bc" give "A, Bc", with spans over
                // 0–1 and 3–5.
                selectableSpannableString.SetSpan(CharacterStyle.Wrap(_underlineSpan), 0, textLength, SpanTypes.ExclusiveExclusive);
                selectableSpannableString.SetSpan(CharacterStyle.Wrap(foregroundSpan), 0, textLength, SpanTypes.ExclusiveExclusive);
                selectableSpannableString.SetSpan(commandSpan, 0, textLength, SpanTypes.ExclusiveExclusive);
                resultSpannable.Append(selectableSpannableString);

                const string delimiter = ", ";
                if (!hyperlinksList.IsLast(hyperlinkViewModel))
                    resultSpannable.Append(delimiter);
            }

            return resultSpannable;
        }
    }
}
