namespace Common.Domain.Symbols
{
	/// <summary>
	/// A subscribed symbol and the state it is in.
	/// </summary>
	public class SymbolInfoState
	{
		public SymbolInfoState(string symbolName, SymbolState symbolState)
		{
			SymbolName = symbolName;
			SymbolState = symbolState;
		}

		public string SymbolName { get; }
		public SymbolState SymbolState { get; }
	}
}
