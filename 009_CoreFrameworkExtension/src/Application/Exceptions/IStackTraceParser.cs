/*
 * Reads method signatures from stack trace text and trims a trace to a given line count.
 */
namespace Core.Framework.Extension.Application.Exceptions
{
    using global::System.Collections.Generic;

    public interface IStackTraceParser
	{
		IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames);
		string GetCleanExceptionMessage(string stackTrace, int linesToTake);
	}
}
