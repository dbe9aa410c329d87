// Stand-in for Google Play services Tasks (Android.Gms.Tasks.Task), its await support (Android.Gms.Extensions),
// ApiException and Firebase Dynamic Links. This host has no Play services: a dynamic link lookup finds no pending link.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Gms.Tasks
{
	/// <summary>The result of an asynchronous Play services call, completed once with a result or an exception.</summary>
	public class Task : Java.Lang.Object
	{
		internal readonly TaskCompletionSource<Java.Lang.Object> Source = new(TaskCreationOptions.RunContinuationsAsynchronously);
		internal static Task FromResult(Java.Lang.Object result) { var t = new Task(); t.Source.SetResult(result); return t; }
		internal static Task FromException(Java.Lang.Exception exception) { var t = new Task(); t.Source.SetException(exception); return t; }
		public bool IsComplete => Source.Task.IsCompleted;
		public bool IsSuccessful => Source.Task.IsCompletedSuccessfully;
		public Java.Lang.Object Result => Source.Task.Result;
		public Java.Lang.Exception Exception => Source.Task.Exception?.InnerException as Java.Lang.Exception;
	}
}

namespace Android.Gms.Extensions
{
	public static class TasksExtensions
	{
		public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task) => task.Source.Task.GetAwaiter();
		public static async System.Threading.Tasks.Task<TResult> AsAsync<TResult>(this Android.Gms.Tasks.Task task) where TResult : class => await task.Source.Task as TResult;
		public static System.Threading.Tasks.Task AsAsync(this Android.Gms.Tasks.Task task) => task.Source.Task;
	}
}

namespace Android.Gms.Common.Apis
{
	public class ApiException : Java.Lang.Exception
	{
		public ApiException(Status status) : base(status?.StatusMessage) { StatusCode = status?.StatusCode ?? 0; }
		public int StatusCode { get; }
	}
	public class Status : Java.Lang.Object
	{
		public Status(int statusCode, string statusMessage) { StatusCode = statusCode; StatusMessage = statusMessage; }
		public int StatusCode { get; }
		public string StatusMessage { get; }
	}
}

namespace Firebase.DynamicLinks
{
	public class FirebaseDynamicLinks : Java.Lang.Object
	{
		public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();
		/// <summary>The dynamic link the intent carries: the host delivers none, so the task completes with no link.</summary>
		public virtual Android.Gms.Tasks.Task GetDynamicLink(Intent intent) => Android.Gms.Tasks.Task.FromResult(null);
	}
}
