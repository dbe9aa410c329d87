namespace Mobile.ViewModels.Controls.Input
{
    /// <summary>
    /// Checks text typed into a numeric input: an optional leading minus, digits with at most one
    /// decimal point and no more digits after it than the provider allows. Empty text passes (the
    /// field may be cleared).
    /// </summary>
    public class NumericValidator
    {
        private readonly INumericValidatorParametersProvider _parametersProvider;

        public NumericValidator(INumericValidatorParametersProvider parametersProvider)
        {
            _parametersProvider = parametersProvider;
        }

        public bool Validate(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return true;
            }

            var separatorIndex = -1;
            for (var i = 0; i < input.Length; i++)
            {
                var character = input[i];
                if (character == '-' && i == 0)
                {
                    continue;
                }

                if (character == '.')
                {
                    if (separatorIndex >= 0)
                    {
                        return false;
                    }

                    separatorIndex = i;
                }
                else if (!char.IsDigit(character))
                {
                    return false;
                }
            }

            if (separatorIndex < 0)
            {
                return true;
            }

            var maxDigitsAfterDot = _parametersProvider.MaxDigitsAfterDot;
            return maxDigitsAfterDot > 0 && input.Length - separatorIndex - 1 <= maxDigitsAfterDot;
        }
    }
}
