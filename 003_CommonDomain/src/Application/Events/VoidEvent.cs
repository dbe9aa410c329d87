namespace Common.Domain.Application.Events
{
	/// <summary>
	/// An event that never fires, for sources whose state never changes: listeners are not kept.
	/// </summary>
	public sealed class VoidEvent<TListener> : IEvent<TListener>
	{
		public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
		{
		}

		public void RemoveListener(TListener listener)
		{
		}
	}
}
