/*
 * Not-ready state after exchanger creation has failed. It reports IsFaulted as true, which makes
 * ExchangeAsync and its listener complete with null. It can move to the disconnected or disposed
 * state; the other transitions throw.
 */
namespace Common.Domain.Symbols.Exchangers.States
{
	public class FailedExchangerState : NotReadyExchangerState
	{
		private readonly IDeferExchangerContext _context;

		public FailedExchangerState(IDeferExchangerContext context)
		{
			_context = context;
		}

		public override bool IsFaulted
		{
			get { return true; }
		}

		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState Disconnect()
		{
			return _context.CreateDisconnected();
		}

		public override IDeferExchangerState Fail()
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState RequestExchanger()
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState HandleDispose()
		{
			return _context.CreateDisposed();
		}
	}
}
