/*
 * Lists the supported culture names and gives the default one.
 */
using System.Collections.Generic;

namespace Common.Domain.Localization
{
    public interface ICulturesRepository
    {
        IEnumerable<string> SupportedCultures { get; }
        string DefaultCulture { get; }
    }
}
