/*
 * Not-ready state waiting to request an exchanger. While active, it listens for the async
 * manager's readiness and tells the context when the manager becomes ready. RequestExchanger then
 * checks that both assets of the pair still exist and, if the manager is ready, starts creation
 * and moves to the requesting state. Leaving by disconnect, disposal or obsolete assets first
 * reports to the context that related symbols will not arrive.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;

namespace Common.Domain.Symbols.Exchangers.States
{
	public class PendingExchangerState : NotReadyExchangerState, IIsReadyChangedListener
	{
		private readonly IAssetRepository _assetRepository;
		private readonly IDeferExchangerContext _context;
		private readonly IExchangerAsyncManager _exchangerAsyncManager;

		public PendingExchangerState(IDeferExchangerContext context, IExchangerAsyncManager exchangerAsyncManager, IAssetRepository assetRepository)
		{
			_context = context;
			_exchangerAsyncManager = exchangerAsyncManager;
			_assetRepository = assetRepository;
		}

		void IIsReadyChangedListener.OnIsReadyChanged(IReadyStatusProvider sender)
		{
			// Readiness changes in either direction reach this handler, but only a change to ready
			// is forwarded.
			if (_exchangerAsyncManager.IsReady)
			{
				_context.OnExchangerAsyncManagerReady();
			}
		}

		public override void Activate()
		{
			_exchangerAsyncManager.IsReadyChangedEvent.AddListener(this);
			base.Activate();
		}

		public override void Deactivate()
		{
			_exchangerAsyncManager.IsReadyChangedEvent.RemoveListener(this);
			base.Deactivate();
		}

		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState Disconnect()
		{
			_context.OnFailedToReceiveRelatedSymbols();
			return _context.CreateDisconnected();
		}

		public override IDeferExchangerState Fail()
		{
			throw new InvalidStateTransitionException();
		}

		public override IDeferExchangerState RequestExchanger()
		{
			// The asset check comes first, so a removed asset leads to the obsolete state even
			// while the manager is not ready.
			if (!AssetsAreStillInRepository())
			{
				_context.OnFailedToReceiveRelatedSymbols();
				return _context.CreateObsoleteAssetsState();
			}
			if (!_exchangerAsyncManager.IsReady)
			{
				// While the manager is not ready, the state stays pending and waits for the
				// readiness notification.
				return this;
			}
			IPromise<CreateExchangerResult> exchangerPromise = _exchangerAsyncManager.CreateExchangerAsync(_context.FromAsset, _context.ToAsset, _context.Trader);
			return _context.CreateRequesting(exchangerPromise);
		}

		public override IDeferExchangerState HandleDispose()
		{
			_context.OnFailedToReceiveRelatedSymbols();
			return _context.CreateDisposed();
		}

		private bool AssetsAreStillInRepository()
		{
			IAsset fromAsset = _context.FromAsset;
			IAsset toAsset = _context.ToAsset;
			return _assetRepository.Contains(fromAsset) && _assetRepository.Contains(toAsset);
		}
	}
}
