using Common.Domain.Connection.Tasks;

namespace Common.Domain.Connection.ConnectionTasks
{
    /// <summary>
    /// Sends requests to the cId hub, as a handle or as a task, while the hub connection is ready.
    /// </summary>
    public interface ICIdCommunicator : ICommunicator, IRequestAsTaskSender
    {
    }
}
