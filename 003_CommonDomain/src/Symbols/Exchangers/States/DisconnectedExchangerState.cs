/*
 * Not-ready state after a disconnect. A repeated Disconnect keeps this state and disposal moves to
 * the disposed state. Setting an exchanger, failing or requesting one throws
 * InvalidStateTransitionException.
 */
namespace Common.Domain.Symbols.Exchangers.States
{
	public class DisconnectedExchangerState : NotReadyExchangerState
	{
		private readonly IDeferExchangerContext _context;

		public DisconnectedExchangerState(IDeferExchangerContext context)
		{
			_context = context;
		}

		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState Disconnect()
		{
			// This makes disconnecting twice harmless.
			return this;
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
