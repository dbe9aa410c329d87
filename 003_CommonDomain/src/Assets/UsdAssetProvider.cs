/*
 * Exposes the USD asset from the asset repository and reports ready once it is loaded. It requests
 * the asset by the name "USD" at construction and again each time the repository becomes ready. It
 * goes not ready whenever the repository does. Dispose removes both repository subscriptions.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets
{
	[Export(typeof (IUsdAssetProvider))]
	public class UsdAssetProvider : ReadyStatusProviderBase, IUsdAssetProvider
	{
		private readonly IAssetRepository _assetRepository;
		private IAsset _usdAsset;

		public UsdAssetProvider(IAssetRepository assetRepository) : base(ThreadKind.Main)
		{
			_assetRepository = assetRepository;
			_assetRepository.Ready += TryToRequestUsdAsset;
			_assetRepository.NotReady += OnAssetRepositoryNotReady;

			TryToRequestUsdAsset();
		}

		public IAsset UsdAsset
		{
			get
			{
				if (!IsReady)
				{
					throw new InvalidOperationException("Cannot access UsdAsset when not ready");
				}
				// The IsReady guard holds because the ready flag is set only together with the
				// asset.
				return _usdAsset;
			}
			private set
			{
				_usdAsset = value;
				IsReady = true;
			}
		}

		private void OnAssetRepositoryNotReady()
		{
			IsReady = false;
		}

		private void TryToRequestUsdAsset()
		{
			if (!_assetRepository.IsReady)
			{
				return;
			}
			// The lookup carries no cancellation token, so Dispose only detaches the repository
			// events.
			_assetRepository.GetAssetByNameAsync("USD", CancellationToken.None).OnSuccess(r => UsdAsset = r.Asset.NotNull());
		}

		public void Dispose()
		{
			_assetRepository.Ready -= TryToRequestUsdAsset;
			_assetRepository.NotReady -= OnAssetRepositoryNotReady;
		}
	}
}
