/*
 * A questionnaire answer wrapper exposes its value and a score, and IIsBlankProvider reports
 * whether no value is set. The out modifier makes IQuestionnaireEnum covariant, so an
 * IQuestionnaireEnum<string> converts to an IQuestionnaireEnum<object>.
 */
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IIsBlankProvider
    {
        /// <summary>
        /// Equals to <see cref="Value"/> == null.
        /// </summary>
        bool IsBlank { get; }
    }
    
    public interface IQuestionnaireEnum<out T> : IIsBlankProvider
    {
        T Value { get; }

        int Score { get; }
    }
}
