namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public enum PerformanceEventKind
	{
		Unspecified  = 0,
		Root         = 1,
		UI           = 2,
		Bootstrap    = 3,
		DIContainer  = 4,
	}
}
