/*
 * Describes one method by its name and its list of parameter strings.
 */
namespace Core.Framework.Extension.Application.Exceptions
{
    using global::System.Collections.Generic;

    public interface IMethodSignature
    {
        string Name { get; }
        IList<string> Parameters { get; }
    }
}
