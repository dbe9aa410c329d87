/*
 * Produces a short numeric code for an exception from the innermost exception's type name and its
 * first five cleaned stack-trace frames. StackTraceParser cleans the trace, NumbericHashCalculator
 * hashes the name and the trace separately, and CompositeHash joins them, so the name sets the
 * leading digits and the trace the last four.
 */
using System;
using Core.Framework.Extension.Application.Exceptions;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
    public class NumericHashService : INumericHashService
    {
        private const int LinesToTakeFromStackTrace = 5;

        private readonly IStackTraceParser _stackTraceParser;

        /// <summary>
        /// The constructor is private, so instances come only from Create.
        /// </summary>
        private NumericHashService(IStackTraceParser stackTraceParser) => _stackTraceParser = stackTraceParser;

        public string CalculateHashCode(Exception exception)
        {
            // GetBaseException walks InnerException down to the innermost exception, so wrappers
            // do not change the code.
            var currentException = exception.GetBaseException();
            var exceptionName = currentException.GetType().Name;
            // Falls back to the outer exception's trace when the innermost one has none.
            var stackTrace = currentException.StackTrace ?? exception.StackTrace;
            // Only the first LinesToTakeFromStackTrace frames are used, so deeper frames do not
            // affect the result.
            var cleanStackTrace = _stackTraceParser.GetCleanExceptionMessage(stackTrace, LinesToTakeFromStackTrace);

            var nameHash = NumbericHashCalculator.CalculateHash(exceptionName);
            var stackTraceHash = NumbericHashCalculator.CalculateHash(cleanStackTrace);
            var description = NumbericHashCalculator.CompositeHash(nameHash, stackTraceHash).ToString();

            return description;
        }

        public static NumericHashService Create() => new(StackTraceParser.Create());
    }
}
