using System;

namespace Common.Domain.Time
{
	/// <summary>Calls a delegate each second that passes.</summary>
	public class SecondPassedEventListener : ISecondPassedEventListener
	{
		private readonly Action _action;

		public SecondPassedEventListener(Action action)
		{
			_action = action;
		}

		public void OnSecondPassed() => _action();
	}
}
