using System;

namespace Common.Domain.Application.Events.Simple
{
	/// <summary>An event whose listeners receive one value.</summary>
	public interface ISimpleEvent<T> : IEvent<ISimpleEventListener<T>>
	{
	}

	/// <summary>Passes each value to a delegate.</summary>
	public class SimpleEventListener<T> : ISimpleEventListener<T>
	{
		private readonly Action<T> _action;

		public SimpleEventListener(Action<T> action)
		{
			_action = action;
		}

		public void OnEvent(T value) => _action(value);
	}
}
