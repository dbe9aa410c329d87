using Common.Domain.Promises;

namespace Common.Domain.CId.TraderAccount
{
    /// <summary>
    /// Outcome of connecting to a trader account.
    /// </summary>
    public interface IConnectedResult : IPromiseResult
    {
    }
}
