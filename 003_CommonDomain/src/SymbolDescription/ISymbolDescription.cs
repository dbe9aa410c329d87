/*
 * A symbol's HTML description, image bytes and symbol id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.SymbolDescription
{
    public interface ISymbolDescription
    {
        string DescriptionHtml { get; }

        byte[] ImageByteArray { get; }

        long SymbolId { get; }
    }
}
