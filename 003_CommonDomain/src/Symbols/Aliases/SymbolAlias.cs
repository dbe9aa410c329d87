namespace Common.Domain.Symbols.Aliases
{
	/// <summary>
	/// Another name under which a symbol is known (for example by a signal provider).
	/// </summary>
	public class SymbolAlias
	{
		public SymbolAlias(string symbolName, string alias)
		{
			SymbolName = symbolName;
			Alias = alias;
		}

		public string SymbolName { get; }
		public string Alias { get; }
	}
}
