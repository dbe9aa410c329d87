/*
 * Checks how ActivityResultsService routes activity results. A one-time handler gets a code from a
 * fixed block and is dropped after its first result. A range handler receives every result whose
 * code lies inside its bounds until its registration is disposed, once those codes have been
 * reserved. Reserving refuses any range that touches one already held.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Xunit;

namespace App.Tests.Start
{
    /// <summary>The main activity hands every activity result to 011's ActivityResultsService.</summary>
    public class ActivityResultsTests
    {
        /// <summary>
        /// Records each request and result code in arrival order, so the test can compare exactly
        /// what each handler received.
        /// </summary>
        sealed class Handler : IActivityResultsHandler
        {
            public readonly List<(int, Result)> Received = new();
            public void OnActivityResult(int requestCode, Result resultCode, Intent data) => Received.Add((requestCode, resultCode));
        }

        [Fact]
        public void One_time_handler_gets_its_result_once_and_range_handlers_every_code_in_their_bounds_until_disposed()
        {
            // The service is a single shared Instance, so reservations made in one test are still
            // held in the others.
            var service = ActivityResultsService.Instance;
            var oneTime = new Handler();
            var range = new Handler();
            var code = service.RegisterOneTimeHandler(oneTime);
            // One-time request codes are taken from the block 1000 to 1998.
            Assert.InRange(code, 1000, 1998);
            Assert.True(service.ReserveRequestCodesRange(7000, 10));
            // Both bounds are inclusive: 7010 reaches the handler and 7011 does not. Code 7005,
            // sent after Dispose, reaches no handler.
            var registration = service.RegisterRangeHandler(range, 7000, 7010);

            service.OnActivityResult(code, Result.Ok, null);
            service.OnActivityResult(code, Result.Canceled, null);
            service.OnActivityResult(7010, Result.Ok, null);
            service.OnActivityResult(7011, Result.Ok, null);
            registration.Dispose();
            service.OnActivityResult(7005, Result.Ok, null);

            Assert.Equal(new[] { (code, Result.Ok) }, oneTime.Received);
            Assert.Equal(new[] { (7010, Result.Ok) }, range.Received);
        }

        [Theory]
        [InlineData(8010, 5, false)]   // its start is the inclusive end of 8000..8010
        [InlineData(7990, 10, false)]  // its end reaches 8000
        [InlineData(1990, 3, false)]   // inside the one-time block 1000..1999
        [InlineData(8011, 5, true)]
        public void Ranges_that_touch_a_reserved_range_are_refused(int start, int length, bool reserved)
        {
            var service = ActivityResultsService.Instance;
            // The result is not checked, because a run before this one may already hold 8000 to
            // 8010.
            service.ReserveRequestCodesRange(8000, 10);

            Assert.Equal(reserved, service.ReserveRequestCodesRange(start, length));
        }
    }
}
