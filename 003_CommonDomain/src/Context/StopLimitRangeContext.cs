/*
 * A decimal context whose value starts at 5 and can be put back there with Reset.
 */
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerContext, typeof(IStopLimitRangeContext))]
	public class StopLimitRangeContext : Context<decimal>, IStopLimitRangeContext
	{
		private const int DefaultLimitRange = 5;

		public StopLimitRangeContext() : base(DefaultLimitRange)
		{
		}

		/// <summary>
		/// Reset raises ValueChanged only if the value actually differs from 5.
		/// </summary>
		public void Reset() => Value = DefaultLimitRange;
	}
}
