using System.Text;
using Java.Lang;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

/// <summary>
/// A Java throwable as logcat prints it: its Java class and message, its stack, then each cause ("Caused by: ...").
/// </summary>
public static class JavaExceptionFormatter
{
    public static string Format(Throwable throwable)
    {
        var text = new StringBuilder();
        for (Exception e = throwable; e != null; e = e.InnerException)
        {
            if (text.Length > 0)
                text.Append("Caused by: ");
            text.Append(Class.NameOf(e.GetType())).Append(": ").AppendLine(e.Message);
            if (e.StackTrace != null)
                text.AppendLine(e.StackTrace);
        }
        return text.ToString();
    }
}
