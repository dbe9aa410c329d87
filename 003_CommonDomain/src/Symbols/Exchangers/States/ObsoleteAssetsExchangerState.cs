/*
 * Not-ready state entered when an asset of the pair is no longer in the asset repository. From
 * here only Disconnect and HandleDispose succeed, moving to the disconnected or disposed state;
 * the rest throw.
 */
namespace Common.Domain.Symbols.Exchangers.States
{
	public class ObsoleteAssetsExchangerState : NotReadyExchangerState
	{
		private readonly IDeferExchangerContext _context;

		public ObsoleteAssetsExchangerState(IDeferExchangerContext context)
		{
			_context = context;
		}

		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState HandleDispose()
		{
			return _context.CreateDisposed();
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
	}
}
