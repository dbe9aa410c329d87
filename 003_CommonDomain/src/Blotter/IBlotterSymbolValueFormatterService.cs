/*
 * Formats a nullable value for a symbol name asynchronously, with cancellation.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter
{
	public interface IBlotterSymbolValueFormatterService
	{
		Task<string> Format(string symbolName, double? value, IPublicCancellationToken publicCancellationToken);
	}
}
