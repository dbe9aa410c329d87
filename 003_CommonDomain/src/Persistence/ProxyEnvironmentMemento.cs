namespace Common.Domain.Persistence
{
    /// <summary>
    /// Type and name of one proxy environment; both properties start null.
    /// </summary>
    public class ProxyEnvironmentMemento
    {
        public string EnvironmentType { get; set; }

        public string EnvironmentName { get; set; }
    }
}
