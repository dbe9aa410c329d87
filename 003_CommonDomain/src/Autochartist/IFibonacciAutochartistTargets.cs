/*
 * Seven nullable target levels; each may be null independently of the others.
 */
namespace Common.Domain.Autochartist
{
	public interface IFibonacciAutochartistTargets
	{
		double? Target3 { get; }

		double? Target5 { get; }

		double? Target6 { get; }

		double? Target7 { get; }

		double? Target10 { get; }

		double? Target12 { get; }

		double? Target16 { get; }
	}
}
