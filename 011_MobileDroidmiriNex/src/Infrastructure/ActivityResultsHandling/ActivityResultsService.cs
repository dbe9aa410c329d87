/*
 * Routes onActivityResult calls to handlers by request code through a single shared Instance.
 * One-time handlers receive codes that RegisterOneTimeHandler hands out in a cycle from 1000 to
 * 1998, and each is removed when its result arrives. Range handlers cover an inclusive code span
 * and stay until the IDisposable returned for them is disposed. Every matching range handler
 * receives the result too, even when a one-time handler already took it. ReserveRequestCodesRange
 * keeps a sorted set of non-overlapping reserved spans, seeded with the one-time block, so that
 * callers can claim codes that do not collide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
    public class ActivityResultsService : IActivityResultsService
    {
        [DebuggerDisplay("Start = {_start}, End = {_start + _length}, Length = {_length}")]
        private readonly struct Range : IComparable<Range>, IEquatable<Range>
        {
            private readonly int _start;
            private readonly int _length;

            public Range(int start, int length)
            {
                _start = start;
                _length = length;
            }

            /// <summary>
            /// Example: the seeded range is Range(1000, 999), which spans 1000 to 1999. Range(1999,
            /// 5) gives 1999 &gt; 1999 as false and 2004 &lt; 1000 as false, so the result is 0 (an
            /// overlap). Range(2000, 10) gives 2000 &gt; 1999, so the result is 1 (disjoint).
            /// </summary>
            public int CompareTo(Range other)
            {
                if (_start + _length < other._start)
                {
                    return -1;
                }

                if (_start > other._start + other._length)
                {
                    return 1;
                }

                return 0;
            }

            public bool Equals(Range other)
                => CompareTo(other) == 0;

            public override bool Equals(object obj)
                => obj is Range r && Equals(r);

            public override int GetHashCode() => _start;

            public override string ToString() => $"Start = {_start}, End = {_start + _length}, Length = {_length}";
        }

        private class RangeHandlerInfo
        {
            public RangeHandlerInfo(IActivityResultsHandler activityResultsHandler, int requestCodeStart, int requestCodeEnd)
            {
                ActivityResultsHandler = activityResultsHandler;
                RequestCodeStart = requestCodeStart;
                RequestCodeEnd = requestCodeEnd;
            }

            public IActivityResultsHandler ActivityResultsHandler { get; }
            public int RequestCodeStart { get; }
            public int RequestCodeEnd { get; }
        }

        private const int OneTimeRequestCodesStart = 1000;
        private const int OneTimeRequestCodesEnd = 1999;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ActivityResultsService");

        public static readonly ActivityResultsService Instance = new ActivityResultsService();

        /// <summary>
        /// Maps an issued request code to the handler awaiting it; this object is also the lock for
        /// one-time registration.
        /// </summary>
        private readonly Dictionary<int, IActivityResultsHandler> _oneTimeHandlers;
        /// <summary>
        /// A list rather than a map, because several handlers may cover the same codes; this object
        /// is also the lock for range registration and removal.
        /// </summary>
        private readonly List<RangeHandlerInfo> _rangeHandlers;
        private readonly SortedSet<Range> _ranges;
        /// <summary>
        /// The next code to try; it always stays within 1000 to 1998.
        /// </summary>
        private int _currentOneTimeRequestCode;

        private ActivityResultsService()
        {
            _oneTimeHandlers = new Dictionary<int, IActivityResultsHandler>();
            _rangeHandlers = new List<RangeHandlerInfo>();
            _ranges = new SortedSet<Range>
            {
                new Range(OneTimeRequestCodesStart, OneTimeRequestCodesEnd - OneTimeRequestCodesStart)
            };
            _currentOneTimeRequestCode = OneTimeRequestCodesStart;
        }

        public int RegisterOneTimeHandler(IActivityResultsHandler handler, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "")
        {
            // Monitor locks are re-entrant, so the recursive call below can take this lock again
            // on the same thread.
            lock (_oneTimeHandlers)
            {
                var requestCode = _currentOneTimeRequestCode;
                _currentOneTimeRequestCode++;
                // Example: with the counter at 1998, the call returns 1998 and the counter becomes
                // 1999, which resets it to 1000. The code 1999 is therefore never issued, leaving
                // 999 usable codes.
                if (_currentOneTimeRequestCode >= OneTimeRequestCodesEnd)
                {
                    _currentOneTimeRequestCode = OneTimeRequestCodesStart;
                }

                // A code from the previous cycle that still waits for its result is skipped, so its
                // handler keeps it; only when every code waits is one replaced.
                if (_oneTimeHandlers.ContainsKey(requestCode) && _oneTimeHandlers.Count < OneTimeRequestCodesEnd - OneTimeRequestCodesStart)
                {
                    return RegisterOneTimeHandler(handler, callerName, callerFilePath);
                }

                _logger.Info($"Generated {nameof(requestCode)}: {requestCode} for {callerName} in {callerFilePath}");
                // The indexer overwrites, so when all 999 codes are waiting, the old handler at
                // this code is silently dropped.
                _oneTimeHandlers[requestCode] = handler;
                return requestCode;
            }
        }

        /// <summary>
        /// requestCodesStart and requestCodesEnd are both inclusive when results are matched.
        /// Disposing the returned object removes exactly this registration, even if the same
        /// handler was registered more than once.
        /// </summary>
        public IDisposable RegisterRangeHandler(
            IActivityResultsHandler handler,
            int requestCodesStart,
            int requestCodesEnd,
            [CallerMemberName] string callerName = "",
            [CallerFilePath] string callerFilePath = "")
        {
            RangeHandlerInfo rangeHandlerInfo;
            lock (_rangeHandlers)
            {
                _logger.Info($@"Registering handler for {callerName} in {callerFilePath}");
                rangeHandlerInfo = new RangeHandlerInfo(handler, requestCodesStart, requestCodesEnd);
                _rangeHandlers.Add(rangeHandlerInfo);
                return new RelayDisposable(() => RemoveRange(rangeHandlerInfo));
            }
        }

        public bool ReserveRequestCodesRange(int requestCodesStart, int length)
        {
            var range = new Range(requestCodesStart, length);
            // TryGetValue uses the span comparison, so it finds any reserved range that overlaps
            // or touches the new one, not only an identical one.
            if (_ranges.TryGetValue(range, out var r))
            {
                _logger.Warn($"Can't reserve range({range}) because already exist range({r})");
                return false;
            }

            _ranges.Add(range);
            return true;
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            IActivityResultsHandler oneTimeHandler;
            RangeHandlerInfo[] rangeHandlers;
            // The locks are nested here in the order range then one-time. The other methods take
            // only one of the two locks each.
            lock (_rangeHandlers)
            {
                lock (_oneTimeHandlers)
                {
                    if (_oneTimeHandlers.TryGetValue(requestCode, out oneTimeHandler))
                    {
                        _oneTimeHandlers.Remove(requestCode);
                    }

                    // A snapshot copy lets handlers be invoked outside the locks, so a handler can
                    // register or dispose handlers without modifying the list while it is being
                    // enumerated.
                    rangeHandlers = _rangeHandlers.ToArray();
                }
            }

            _logger.Info($"Activity result received:  {requestCode}, {resultCode}, {data}");
            if (oneTimeHandler != null)
            {
                _logger.Info($"Invoking a handler {oneTimeHandler} for {requestCode}");
                oneTimeHandler.OnActivityResult(requestCode, resultCode, data);
            }
            else if (rangeHandlers.Length == 0)
            {
                _logger.Warn($"No one-time handler found and no permanent handlers registered. Skipping result for {requestCode}");
            }

            if (rangeHandlers.Length != 0)
            {
                _logger.Info($"Invoking permanent handlers for {requestCode}");
                foreach (var rangeHandler in rangeHandlers
                                             .Where(info => requestCode >= info.RequestCodeStart && requestCode <= info.RequestCodeEnd))
                {
                    rangeHandler.ActivityResultsHandler.OnActivityResult(requestCode, resultCode, data);
                }
            }
        }

        /// <summary>
        /// List.Remove removes the first entry equal to this instance; RangeHandlerInfo has no
        /// custom equality, so the match is by reference.
        /// </summary>
        private void RemoveRange(RangeHandlerInfo handler)
        {
            lock (_rangeHandlers)
            {
                _rangeHandlers.Remove(handler);
            }
        }
    }
}
