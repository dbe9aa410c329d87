/*
 * Builds a task-based request sender on top of an existing promise-based sender.
 */
namespace Common.Domain.Connection.Tasks {
  public interface IRequestAsTaskSenderAdapterFactory {
    IRequestAsTaskSender Create(IRequestAsPromiseSender requestAsPromiseSender);
  }
}
