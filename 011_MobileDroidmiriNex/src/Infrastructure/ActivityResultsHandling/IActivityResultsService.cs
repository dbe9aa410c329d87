/*
 * Registers activity-result handlers. One-time registration returns an int code. Range
 * registration takes a start and an end and returns an IDisposable. Reservation takes a start and
 * a length instead, and returns success. The compiler fills in the caller member and file path.
 */
using System;
using System.Runtime.CompilerServices;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
	public interface IActivityResultsService
	{
		int RegisterOneTimeHandler(IActivityResultsHandler handler, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "");

		IDisposable RegisterRangeHandler(IActivityResultsHandler handler, int requestCodesStart, int requestCodesEnd, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "");

		bool ReserveRequestCodesRange(int requestCodesStart, int length);
	}
}
