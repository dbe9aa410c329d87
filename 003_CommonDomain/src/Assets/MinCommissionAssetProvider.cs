/*
 * Supplies the asset charged as a symbol's minimum commission and reports ready once that asset is
 * known. For the QuoteAsset commission type it uses the symbol's quote asset, becomes ready
 * immediately and never touches the repository. Otherwise it looks the asset up by the symbol's
 * commission asset name each time the repository is ready. It becomes ready when a lookup succeeds
 * and goes not ready whenever the repository does. Dispose unsubscribes and cancels any lookup
 * still pending.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets
{
	public class MinCommissionAssetProvider : ReadyStatusProviderBase, IMinCommissionAssetProvider
	{
		private readonly IAssetRepository _assetRepository;
		private readonly CancellationToken _cancellationToken;
		private readonly CancellationTokenSource _cancellationTokenSource;
		private readonly ISymbol _symbolModel;
		private IAsset _asset;

		public MinCommissionAssetProvider(ISymbol symbolModel, IAssetRepository assetRepository) : base(ThreadKind.Main)
		{
			_symbolModel = symbolModel;
			_assetRepository = assetRepository;
			_cancellationTokenSource = new CancellationTokenSource();
			_cancellationToken = _cancellationTokenSource.Token;

			if (_symbolModel.MinCommissionType == MinCommissionType.QuoteAsset)
			{
				Asset = _symbolModel.QuoteAsset;
				// The early return skips the repository subscriptions, so Dispose's
				// unsubscriptions have nothing to remove in this case.
				return;
			}

			_assetRepository.Ready += TryRequestAssetFromRepository;
			_assetRepository.NotReady += SetNotReady;

			TryRequestAssetFromRepository();
		}

		public IAsset Asset
		{
			get
			{
				// Reading the asset before it is known throws rather than returning null.
				if (!IsReady)
				{
					throw new InvalidOperationException("Cannot access Asset when not ready");
				}
				return _asset.NotNull();
			}
			private set
			{
				_asset = value;
				// Assigning the asset is what turns the provider ready and raises the ready
				// events.
				IsReady = true;
			}
		}

		private void SetNotReady()
		{
			IsReady = false;
		}

		private void TryRequestAssetFromRepository()
		{
			if (!_assetRepository.IsReady)
			{
				return;
			}
			// Only the success callback assigns the asset, so the provider stays not ready until a
			// lookup succeeds.
			_assetRepository.GetAssetByNameAsync(_symbolModel.MinCommissionAssetName, _cancellationToken).OnSuccess(r => Asset = r.Asset.NotNull());
		}

		public void Dispose()
		{
			_assetRepository.Ready -= TryRequestAssetFromRepository;
			_assetRepository.NotReady -= SetNotReady;

			_cancellationTokenSource.CancelAndDispose();
		}
	}

	[Export(typeof (IMinCommissionAssetProviderFactory))]
	public class MinCommissionAssetProviderFactory : IMinCommissionAssetProviderFactory
	{
		private readonly IAssetRepository _assetRepository;

		public MinCommissionAssetProviderFactory(IAssetRepository assetRepository)
		{
			_assetRepository = assetRepository;
		}

		public IMinCommissionAssetProvider Create(ISymbol symbolModel)
		{
			// A null symbol is rejected up front because the constructor reads its commission type
			// immediately.
			TestTools.Assert(symbolModel != null, "symbolModel is null");
			return new MinCommissionAssetProvider(symbolModel, _assetRepository);
		}
	}
}
