/*
 * Android input filter that rebuilds the text an edit would produce and passes it to a
 * NumericValidator, which decides whether the edit is kept or dropped. This object also configures
 * the validator, acting as its parameter provider.
 */
using System.Linq;
using Android.Runtime;
using Android.Text;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.ViewModels.Controls.Input;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecimalInputFilter : Java.Lang.Object, IInputFilter, INumericValidatorParametersProvider
    {
        /// <summary>
        /// Returning an empty sequence makes Android insert nothing, so a rejected edit leaves the
        /// field unchanged.
        /// </summary>
        private readonly ICharSequence _declineEditValue = new String(string.Empty);
        /// <summary>
        /// Never assigned, so it is null, and Android treats a null filter result as accepting the
        /// source as typed.
        /// </summary>
        private readonly ICharSequence _acceptEditValue;
        private readonly NumericValidator _numericValidator;

        public DecimalInputFilter(int maxDigitsAfterDot = 2)
        {
            MaxDigitsAfterDot = maxDigitsAfterDot;
            _numericValidator = new NumericValidator(this);
        }

        public int MaxDigitsAfterDot { get; set; }

        public ICharSequence FilterFormatted(ICharSequence? source, int start, int end, ISpanned? dest, int dStart, int dEnd)
        {
            // An empty source range is accepted without validation, so deletions are never
            // blocked.
            if (IsDeletion(start, end))
            {
                return _acceptEditValue;
            }

            var prefixDest = dest.NotNull().Take(dStart);
            var insert = source.NotNull().Skip(start).Take(end - start);
            var suffixDest = dest.NotNull().Skip(dEnd).Take(dest.Length() - dEnd);
            // Example: dest "12.3" with the caret at the end (dStart = dEnd = 4) and source "4"
            // (start 0, end 1) give "12.34", which is the string the validator sees.
            var input = prefixDest.Concat(insert).Concat(suffixDest).JoinToString("");

            if (!_numericValidator.Validate(input))
            {
                return _declineEditValue;
            }

            return _acceptEditValue;
        }

        private static bool IsDeletion(int start, int end)
        {
            return start == end;
        }
    }
}
