namespace Common.Connection.Connection.Channel
{
    /// <summary>A message that travels from the connection towards the program.</summary>
    public interface IInboundPipelineMessage
    {
    }

    /// <summary>A message that travels from the program towards the connection.</summary>
    public interface IOutboundPipelineMessage
    {
    }
}
