namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	/// <summary>
	/// Ordered by severity, so levels can be compared numerically.
	/// </summary>
	public enum PerformanceEventLevel
	{
		Trace      = 0,
		Info       = 1,
		// Other names the callers give the default level.
		Standard   = Info,
		Information = Info,
		Important  = 2,
		Critical   = 3,
	}
}
