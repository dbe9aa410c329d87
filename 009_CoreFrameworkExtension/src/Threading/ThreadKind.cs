namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// The thread an object is bound to.
	/// </summary>
	public enum ThreadKind
	{
		Default,
		/// <summary>
		/// Any thread will do.
		/// </summary>
		NotImportant,
		/// <summary>
		/// The domain's own thread.
		/// </summary>
		Main,
		UI,
		Ui = UI,
		Background,
		/// <summary>
		/// Whichever thread runs the work at the time.
		/// </summary>
		ExecutionThread,
	}
}
