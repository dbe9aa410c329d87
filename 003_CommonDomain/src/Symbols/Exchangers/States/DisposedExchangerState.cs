/*
 * Terminal state: each transition returns this same instance, so any call after disposal is
 * accepted and changes nothing. It needs no context.
 */
namespace Common.Domain.Symbols.Exchangers.States
{
	public class DisposedExchangerState : NotReadyExchangerState
	{
		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			return this;
		}

		public override IDeferExchangerState RequestExchanger()
		{
			return this;
		}

		public override IDeferExchangerState HandleDispose()
		{
			return this;
		}

		public override IDeferExchangerState Disconnect()
		{
			return this;
		}

		public override IDeferExchangerState Fail()
		{
			return this;
		}
	}
}
