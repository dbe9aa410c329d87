/*
 * Declares a factory contract that builds one ISymbolStatus from an ISymbolStatusParams input.
 */
namespace Common.Domain.Symbols.SymbolStatus.Factories
{
	public interface ISymbolStatusFactory
	{
		ISymbolStatus Create(ISymbolStatusParams symbolStatusParams);
	}
}
