/*
 * Receives Branch SDK session callbacks on the UI thread. On success it logs each received key and
 * value, waits for the resolver to finish initializing, then passes the data to every registered
 * parameters listener. On error it logs the code and message at error level, or at info level if
 * the code is in a fixed ignore list.
 */
using System.Collections.Generic;
using System.Linq;
using BranchXamarinSDK;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Conversion;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Branch
{
    public class UIThreadBranchSessionListener : Object, IBranchSessionInterface
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIThreadBranchSessionListener));
        /// <summary>
        /// Error codes listed here are logged at info level instead of error level.
        /// </summary>
        private static readonly int[] _errorCodesToIgnore = {-113, -111, -116, -112, -118};

        public async void InitSessionComplete(Dictionary<string, object> data)
        {
            ThreadAssert.IsUI();

            _logger.Info("Branch.io data received:");

            foreach (var (key, value) in data)
            {
                _logger.Info($"  {key}:{value}");
            }

            // Waiting here means the listeners are resolved only once the container is ready, even
            // if the session completes earlier during startup.
            await Resolver.Instance.InitializedTask;

            Resolver.Instance.Resolve<IEnumerable<IBranchParametersListener>>().ForEach(l => l.OnBranchParametersReceived(data));
        }

        public void SessionRequestError(BranchError error)
        {
            var errorMessage = $"Branch.io error({error.ErrorCode}): {error.ErrorMessage}";

            if (IsErrorCodeToSendReport(error.ErrorCode))
            {
                _logger.Error(errorMessage);
            }
            else
            {
                _logger.Info(errorMessage);
            }
        }

        private static bool IsErrorCodeToSendReport(int branchErrorCode)
        {
            return !_errorCodesToIgnore.Contains(branchErrorCode);
        }
    }
}
