/*
 * Parses a stack-trace string into method signatures and renders them as a compact string. Lines
 * are split on Environment.NewLine, lines without parentheses are dropped, and each remaining line
 * is matched with a regex for the method name and parameter type names. Names whose dot-separated
 * segments are all three characters or shorter are replaced by the tokens "M" and "P".
 * GetCleanExceptionMessage chains these steps, always with that replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Exceptions;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
    [Export(InstanceKind.Default, typeof(IStackTraceParser))]
    public class StackTraceParser : IStackTraceParser
    {
        private const string EncryptedMethodToken = "M";
        private const string EncryptedParameterToken = "P";

        public IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames)
        {
            if (stackTrace == null)
            {
                return Enumerable.Empty<IMethodSignature>();
            }

            // Splits only on Environment.NewLine, so a trace with other line endings stays one
            // line; ToArray runs the parsing at once.
            return stackTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                             .Where(s => s.Contains("(") && s.Contains(")"))
                             .Select(s => ExtractMethodSignature(s, replaceEncryptedNames)).ToArray();
        }

        public string GetCleanExceptionMessage(string stackTrace, int linesToTake)
        {
            var methodSignatures = GetMethodsFrom(stackTrace, true);

            return FormatExceptionMessage(methodSignatures, linesToTake);
        }

        public IMethodSignature ExtractMethodSignature(string s, bool replaceEncryptedNames)
        {
            // Expects a leading word, whitespace, the method name up to "(", then pairs of type
            // and parameter name, so "at Ns.Type.Run(String name, Int32 count)" gives name
            // "Ns.Type.Run" and Param captures "String" and "Int32"; IgnoreCase makes [^a-z\s]
            // exclude all letters.
            var regex = new Regex(@"[\w]+[\s]+(?<MethodName>.+)?[\(]([^a-z\s]*(?<Param>[\w]+)[^a-z\s]*\s[\w\,]*\s?)*[\)]", RegexOptions.IgnoreCase);
            var match = regex.Match(s);

            // A line the regex does not match gives an empty name and no parameters.
            var name = match.Groups["MethodName"].Value;
            var parameters = match.Groups["Param"].Captures.OfType<object>().Select(capture => capture.ToString());

            if (replaceEncryptedNames)
            {
                name = ReplaceEncryptedNamesByTokens(name, EncryptedMethodToken);
                // Select is lazy; the replacement runs when ToArray builds the signature below.
                parameters = parameters.Select(parameter => ReplaceEncryptedNamesByTokens(parameter, EncryptedParameterToken));
            }

            return new MethodSignature(name, parameters.ToArray());
        }

        private string ReplaceEncryptedNamesByTokens(string originalName, string encryptedToken)
        {
            if (!IsStringEncrypted(originalName))
            {
                return originalName;
            }

            return encryptedToken;
        }

        /// <summary>
        /// True when every segment is at most three characters: "a.b.c" is true, "Ns.Type" is
        /// false; an empty string has no segments, so it counts as true and an unmatched name
        /// becomes "M".
        /// </summary>
        private bool IsStringEncrypted(string name) => name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).All(s => s.Length <= 3);

        /// <summary>
        /// Joins the first linesToTake signatures with no separator, e.g. "A.B(String)C.D()".
        /// </summary>
        public static string FormatExceptionMessage(IEnumerable<IMethodSignature> methodSignatures, int linesToTake) =>
            string.Join("", from methodSignature in methodSignatures.Take(linesToTake) select ConvertToLanguageInvariantLine(methodSignature));

        public static IStackTraceParser Create() => new StackTraceParser();

        public static string ConvertToLanguageInvariantLine(IMethodSignature methodSignature)
        {
            var parameters = string.Join(", ", methodSignature.Parameters);
            // A null name is rendered as empty, leaving just the parameter list in parentheses.
            var name = methodSignature.Name ?? string.Empty;

            return name + "(" + parameters + ")";
        }
    }
}
