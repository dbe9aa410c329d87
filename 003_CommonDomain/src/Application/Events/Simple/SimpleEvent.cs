using Core.Framework.Extension.Threading;

namespace Common.Domain.Application.Events.Simple
{
	/// <summary>An event whose listeners take one value; Raise passes it to each.</summary>
	public class SimpleEvent<T> : Event<ISimpleEventListener<T>>, ISimpleEvent<T>
	{
		public SimpleEvent(ThreadKind threadKind = ThreadKind.Main) : base(threadKind)
		{
		}

		public void Raise(T value) => ForEachListener(listener => listener.OnEvent(value));
	}
}
