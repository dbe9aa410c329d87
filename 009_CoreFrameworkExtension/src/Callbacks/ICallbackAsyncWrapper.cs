/*
 * Callbacks invoked with a response object, optionally together with a command id.
 */
namespace Core.Framework.Extension.Callbacks
{
	public interface ICallbackWithCmdIdWrapper
	{
		void Invoke(object response, string cmdId);
	}

	public interface ICallbackWrapper
	{
		void Invoke(object response);
	}
}
