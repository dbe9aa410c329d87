/*
 * Checks the Unix time helpers and the cancellation token pair. The private token is the one that
 * cancels, and its PublicToken only reports the cancellation and raises Canceled.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Xunit;

namespace App.Tests.Framework
{
    public class TimeAndCancellationTests
    {
        [Fact]
        public void Unix_milliseconds_round_trip_in_utc_and_local_time_is_converted_first()
        {
            var utc = new DateTime(2024, 1, 31, 14, 5, 1, 250, DateTimeKind.Utc);
            // 14:05:01.250 UTC on 31 January 2024 is 1706709901250 ms after the epoch. The same
            // instant given as local time yields the same count because it is converted to UTC
            // first.
            var milliseconds = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(utc);

            Assert.Equal(1706709901250, milliseconds);
            Assert.Equal(utc, UnixTimeFormatHelper.GetDateTimeFromMilliseconds(milliseconds));
            Assert.Equal(DateTimeKind.Utc, UnixTimeFormatHelper.GetDateTimeFromMilliseconds(milliseconds).Kind);
            Assert.Equal(milliseconds, UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(utc.ToLocalTime()));
            // Seconds are counted from the same epoch, so 1 is one second past midnight UTC on 1
            // January 1970.
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 1, DateTimeKind.Utc), UnixTimeFormatHelper.GetDateTimeFromSeconds(1));
        }

        [Fact]
        public void Cancel_reaches_the_public_token_once_and_a_second_cancel_is_refused()
        {
            var token = new PrivateCancellationToken();
            var canceled = 0;
            token.PublicToken.Canceled += () => canceled++;

            token.Cancel();

            Assert.True(token.PublicToken.IsCanceled);
            Assert.True(token.PublicToken.SystemThreadingToken.IsCancellationRequested);
            // After a cancel, TryCancel reports false and Cancel throws, yet the handler has run
            // exactly once.
            Assert.False(token.TryCancel());
            Assert.Throws<InvalidOperationException>(() => token.Cancel());
            Assert.Equal(1, canceled);
            Assert.False(PublicCancellationToken.None.IsCanceled);
        }
    }
}
