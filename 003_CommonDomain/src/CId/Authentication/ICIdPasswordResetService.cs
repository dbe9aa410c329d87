using System.Threading.Tasks;
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Asks the identity hub to e-mail a password reset link (the hub's reset-password request).
    /// </summary>
    public interface ICIdPasswordResetService
    {
        Task<CIdAuthenticationResult> ResetPassword(string email);
    }
}
