/*
 * A base view that registers each instance with MemoryMonitorService through every one of its
 * constructors. That includes the JNI handle constructor the runtime uses when wrapping an
 * existing Java object. Its finalizer calls Remove on the same service.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Common.Domain.MemoryProfiling;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ViewWithMemoryTracking : View
{
	public ViewWithMemoryTracking(Context context) : base(context) => MemoryMonitorService.Add(this);

	public ViewWithMemoryTracking(Context context, IAttributeSet attrs) : base(context, attrs) =>
		MemoryMonitorService.Add(this);

	public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
		defStyleAttr) => MemoryMonitorService.Add(this);

	public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
		context, attrs, defStyleAttr, defStyleRes) => MemoryMonitorService.Add(this);

	protected ViewWithMemoryTracking(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
	                                                                                           transfer) =>
		MemoryMonitorService.Add(this);

	/// <summary>
	/// Runs on the finalizer thread once the managed instance is collected, not when the view is
	/// detached.
	/// </summary>
	~ViewWithMemoryTracking() => MemoryMonitorService.Remove();
}
