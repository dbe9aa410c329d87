using System.Threading.Tasks;
using Android.Content;
using Common.Domain.Services.Email;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.miriNex.Services.Email
{
    /// <summary>
    /// Hands the message to the user's mail app through Android's send-to intent (a mailto: address, the subject and
    /// body as extras); the user sends it there. Registered by the app's AssemblyModule (the platform project takes no [Export]).
    /// </summary>
    public class DroidSendEmailService : ISendEmailService
    {
        public Task SendEmailAsync(string recipient, string subject, string body, IPublicCancellationToken publicCancellationToken)
        {
            if (publicCancellationToken?.IsCancellationRequested == true)
                return Task.CompletedTask;

            var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + recipient));
            if (!string.IsNullOrEmpty(subject))
                intent.PutExtra(Intent.ExtraSubject, subject);
            if (!string.IsNullOrEmpty(body))
                intent.PutExtra(Intent.ExtraText, body);
            // Started from the application context, so in a task of its own.
            intent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
