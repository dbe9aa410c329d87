using System.Threading.Tasks;

namespace Common.Domain.Async
{
	/// <summary>
	/// 	Начато (запущено) ассинхронное выполнение объекта.
	/// </summary>
	public interface IAsyncInitialization
	{
		/// <summary>
		/// Awaiting this waits for the asynchronous startup that began when the object was created.
		/// </summary>
		Task Initialization { get; }
	}
}
