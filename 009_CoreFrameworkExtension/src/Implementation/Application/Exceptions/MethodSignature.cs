/*
 * An immutable pair of a method name and its parameter strings; the list is stored as given, not
 * copied.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Exceptions;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
    public class MethodSignature : IMethodSignature
    {
        public MethodSignature(string name, IList<string> parameters)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; }
        public IList<string> Parameters { get; }
    }
}
