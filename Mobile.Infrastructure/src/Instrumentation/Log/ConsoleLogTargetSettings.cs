using Common.Domain.Instrumentation;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public static class ConsoleLogTargetSettings
    {
        /// <summary>
        /// Events below this level are not rendered for any target.
        /// </summary>
        public const LogLevelEnum MinLogLevel = LogLevelEnum.Info;
    }
}
