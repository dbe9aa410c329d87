/*
 * Holds a single comment string as a per-context value, with the change tracking and logging that
 * Context<string> provides.
 */
using Core.Container.Attributes;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerContext, typeof(ICommentContext))]
	public class CommentContext: Context<string>, ICommentContext
	{
		public CommentContext(string value) : base(value)
		{
		}
	}
}
