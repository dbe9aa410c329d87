using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;

namespace Common.Domain.FundsManagement
{
    /// <summary>Moves demo money into or out of a demo account; answers with the server's result.</summary>
    public interface IDemoFundsService
    {
        Task<CIdAuthenticationResult> Deposit(ICIdTraderAccount account, decimal amount, string comment);
        Task<CIdAuthenticationResult> Withdraw(ICIdTraderAccount account, decimal amount, string comment);
    }
}
