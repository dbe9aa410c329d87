/*
 * Replaces the UI-thread token receiver when Facebook is turned off. Reading Task logs a developer
 * error and returns a task that no code ever completes.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices.Authentication
{
	public class DummyUIThreadFacebookTokenReceiver : IUIThreadFacebookTokenReceiver
	{
		private readonly Task<RequestExternalTokenResult> _task;

		public DummyUIThreadFacebookTokenReceiver()
		{
			// The completion source is held only in this local, so nothing can set a result on
			// _task after the constructor returns.
			TaskCompletionSource<RequestExternalTokenResult> taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();
			_task = taskCompletionSource.Task;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DummyUIThreadFacebookTokenReceiver));

		public Task<RequestExternalTokenResult> Task
		{
			get
			{
				_logger.DevError("Facebook is turned off. This property should not be called.");
				return _task;
			}
		}
	}
}
