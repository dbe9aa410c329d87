/*
 * Console logger that also mirrors each line to Android logcat at Debug priority under the tag
 * DroidApplication, but only when the build configuration enables test tools. The logcat text
 * comes from the base GetOutputMessage.
 */
using Android.Util;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidConsoleLogger : ConsoleLogger
    {
        public DroidConsoleLogger(string name)
            : base(name)
        {
        }

        protected override void WriteLine(string severity, string message)
        {
            // The console write always happens first; the logcat copy is skipped when test tools
            // are off.
            base.WriteLine(severity, message);
            WriteToLogcatIfNeeded(severity, message);
        }

        private void WriteToLogcatIfNeeded(string severity, string message)
        {
            if (!DroidBuildConfiguration.Instance.ShowTestTools)
            {
                return;
            }

            var outputMessage = GetOutputMessage(severity, message);
            Log.WriteLine(LogPriority.Debug, "DroidApplication", outputMessage);
        }
    }
}
