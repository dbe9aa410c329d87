/*
 * Direction of a target with fixed values; Long is 0 and the default.
 */
using Mobile.LocalizedStrings.Application;

namespace Common.Domain.Trading.Signals
{
	public enum TargetDirection
	{
		Long = 0,
		Short = 1,
		Neutral = 2
	}
}
