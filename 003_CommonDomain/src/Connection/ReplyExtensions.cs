using System;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Connection
{
    /// <summary>Sends a request and hands its typed reply (or its error) to a callback on the main thread.</summary>
    public static class ReplyExtensions
    {
        public static void SendRequest<TResponse>(this IRequestAsPromiseSender sender, object request, Action<TResponse> onReply, Action<Error> onError = null)
            where TResponse : class
        {
            sender.SendRequestAsPromise(request).Completed += result =>
            {
                if (result.Succeed && result.Response is TResponse response)
                    onReply(response);
                else
                    onError?.Invoke(result.Error ?? new UnknownError());
            };
        }
    }
}
