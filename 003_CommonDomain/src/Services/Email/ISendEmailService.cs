/*
 * Sends an email from recipient, subject and body strings asynchronously, and the send can be
 * cancelled through an IPublicCancellationToken.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Services.Email
{
    public interface ISendEmailService
    {
        Task SendEmailAsync(string recipient, string subject, string body, IPublicCancellationToken publicCancellationToken);
    }
}
