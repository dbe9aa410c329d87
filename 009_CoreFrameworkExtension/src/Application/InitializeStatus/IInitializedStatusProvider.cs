/*
 * Exposes a task that callers can await until initialization has completed.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Application.InitializeStatus
{
	public interface IInitializedStatusProvider
	{
		Task Initialized { get; }
	}
}
