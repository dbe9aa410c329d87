/*
 * Builds the quick trade settings agreement text: the header in bold, a space, then the localized
 * disclaimer with the broker name filled in.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Core.Binding.Combiners;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Converters;

public sealed class QuickTradeSettingsAgreementCombiner : ValueCombiner<string, string, SpannableStringBuilder>
{
    private static readonly QuickTradeSettingsAgreementCombiner _instance;
    public static readonly QuickTradeSettingsAgreementCombiner Instance = _instance ??= new QuickTradeSettingsAgreementCombiner();
    protected override SpannableStringBuilder Convert(string header, string brokerName)
    {
        var headerText = new SpannableStringBuilder(header);
        // The span covers only the header. ExclusiveExclusive keeps the bold from spreading into
        // the text appended afterwards.
        headerText.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, headerText.Length(), SpanTypes.ExclusiveExclusive);
        headerText.Append(" ");
        // string.Format inserts the broker name as argument 0 of the localized disclaimer format.
        headerText.Append(string.Format(MobileStrings.QuickTradeDisclaimerContent, brokerName));
        return headerText;
    }
}
