namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public enum PerformanceEventKind
	{
		Unspecified  = 0,
		// Plain work measured where it runs: the callers' name for the default kind.
		SynchronousWork = Unspecified,
		Root         = 1,
		UI           = 2,
		Bootstrap    = 3,
		DIContainer  = 4,
	}
}
