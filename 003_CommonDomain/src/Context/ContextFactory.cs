/*
 * Creates a plain Context<T> holding the given value.
 */
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerDependency, typeof(IContextFactory))]
	public class ContextFactory : IContextFactory
	{
		public IContext<T> Create<T>(T value)
		{
			return new Context<T>(value);
		}
	}
}
