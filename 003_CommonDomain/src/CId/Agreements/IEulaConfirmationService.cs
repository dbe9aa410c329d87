using System.Threading.Tasks;

namespace Common.Domain.CId.Agreements
{
    /// <summary>Whether the signed-in user has acknowledged the app's end user licence agreement, as the identity hub keeps it.</summary>
    public interface IEulaConfirmationService
    {
        /// <summary>True or false as the hub answers; null when it gives no answer (not signed in, no connection).</summary>
        Task<bool?> IsConfirmedAsync();

        /// <summary>Tells the hub that the user acknowledged the agreement; true when the hub took it.</summary>
        Task<bool> ConfirmAsync();
    }
}
