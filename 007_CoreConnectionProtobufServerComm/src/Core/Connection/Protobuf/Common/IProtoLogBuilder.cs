using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Collects the fields of a message for the log; every call returns the builder so calls chain.
    /// The overloads with isSpecified leave out fields that are not set. A call without a name logs
    /// the value under the expression that was passed.
    /// </summary>
    public interface IProtoLogBuilder
    {
        IProtoLogBuilder Property<T>(T value, [CallerArgumentExpression(nameof(value))] string logName = null);

        IProtoLogBuilder Property<T>(T value, bool isSpecified, [CallerArgumentExpression(nameof(value))] string logName = null);

        /// <summary>Logs only whether the value is there, never the value itself.</summary>
        IProtoLogBuilder SecureProperty<T>(T value, [CallerArgumentExpression(nameof(value))] string logName = null);

        IProtoLogBuilder SecureProperty<T>(T value, bool isSpecified, [CallerArgumentExpression(nameof(value))] string logName = null);

        /// <summary>Logs a Unix time in milliseconds as a date.</summary>
        IProtoLogBuilder TimestampProperty(long timestamp, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        IProtoLogBuilder TimestampProperty(long timestamp, bool isSpecified, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        IProtoLogBuilder TimestampProperty(ulong timestamp, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        IProtoLogBuilder TimestampProperty(ulong timestamp, bool isSpecified, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        /// <summary>Logs a Unix time in minutes as a date.</summary>
        IProtoLogBuilder TimestampInMinutesProperty(long timestamp, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        IProtoLogBuilder TimestampInMinutesProperty(long timestamp, bool isSpecified, [CallerArgumentExpression(nameof(timestamp))] string logName = null);

        /// <summary>Logs at most maxLength characters of the value (all of it when no limit is given).</summary>
        IProtoLogBuilder StringProperty(string value, string logName, int maxLength = int.MaxValue);

        IProtoLogBuilder StringProperty(string value, bool isSpecified, string logName, int maxLength);

        IProtoLogBuilder ListProperty<T>(IEnumerable<T> list, [CallerArgumentExpression(nameof(list))] string logName = null, ListPropertyOptions options = ListPropertyOptions.None);

        IProtoLogBuilder ListProperty<T>(IEnumerable<T> list, ListPropertyOptions options, [CallerArgumentExpression(nameof(list))] string logName = null);

        /// <summary>Logs only the number of items.</summary>
        IProtoLogBuilder Count<T>(IEnumerable<T> list, [CallerArgumentExpression(nameof(list))] string logName = null);
    }
}
