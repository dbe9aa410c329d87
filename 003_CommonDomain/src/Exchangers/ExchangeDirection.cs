namespace Common.Domain.Exchangers
{
    /// <summary>Which way a deposit exchanger converts: from the deposit asset, or to it.</summary>
    public enum ExchangeDirection
    {
        FromDepositAsset,
        ToDepositAsset
    }
}
