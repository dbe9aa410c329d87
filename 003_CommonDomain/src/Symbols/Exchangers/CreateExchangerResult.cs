namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>The outcome of an exchanger request: the exchanger when it succeeded.</summary>
    public sealed class CreateExchangerResult
    {
        public static readonly CreateExchangerResult Failed = new CreateExchangerResult(null);

        public CreateExchangerResult(IAssetExchanger assetExchanger)
        {
            AssetExchanger = assetExchanger;
        }

        public bool Succeed => AssetExchanger != null;

        public IAssetExchanger AssetExchanger { get; }
    }
}
