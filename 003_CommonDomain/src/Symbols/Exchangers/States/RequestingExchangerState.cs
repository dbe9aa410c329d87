/*
 * Not-ready state holding an in-flight exchanger creation promise. While active, it routes the
 * promise's outcome to the context. A supplied exchanger publishes its related symbols and then
 * moves to the initialized state, while failure, disconnect or disposal first report that related
 * symbols will not arrive.
 */
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.States
{
	public class RequestingExchangerState : NotReadyExchangerState
	{
		private readonly IDeferExchangerContext _context;
		private readonly IPromise<CreateExchangerResult> _createExchangerPromise;

		public RequestingExchangerState(IPromise<CreateExchangerResult> createExchangerPromise, IDeferExchangerContext context)
		{
			_context = context;
			_createExchangerPromise = createExchangerPromise;
		}

		public override void Activate()
		{
			_createExchangerPromise.Completed += OnExchangerReceived;
			base.Activate();
		}

		public override void Deactivate()
		{
			// Unhooking here stops a promise that completes after this state is left from calling
			// back into the context.
			_createExchangerPromise.Completed -= OnExchangerReceived;
			base.Deactivate();
		}

		private void OnExchangerReceived(CreateExchangerResult createExchangerResult)
		{
			if (createExchangerResult.Succeed)
			{
				_context.OnExchangerReceived(createExchangerResult.AssetExchanger);
				return;
			}
			_context.OnFailedToReceiveExchanger();
		}

		public override IDeferExchangerState SetExchanger(IAssetExchanger assetExchanger)
		{
			// The related symbols are published before the initialized state is created.
			_context.OnRelatedSymbolsReceived(assetExchanger.RelatedSymbols);
			return _context.CreateInitialized(assetExchanger);
		}

		public override IDeferExchangerState RequestExchanger()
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
			_context.OnFailedToReceiveRelatedSymbols();
			return _context.CreateFailed();
		}

		public override IDeferExchangerState HandleDispose()
		{
			_context.OnFailedToReceiveRelatedSymbols();
			return _context.CreateDisposed();
		}
	}
}
