using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Views
{
    public static class ViewModelInitializationExtensions
    {
        /// <summary>
        /// A view model that loads itself (IAsyncInitializationObject) is initialized before a view binds
        /// to it; any other, or one already initialized, is ready at once.
        /// </summary>
        public static Task AwaitInitializationIfNeededAsync(this object viewModel, IPublicCancellationToken cancellationToken)
        {
            return viewModel is IAsyncInitializationObject { IsInitialized: false } initializable
                ? initializable.Initialize(cancellationToken)
                : Task.CompletedTask;
        }
    }
}
