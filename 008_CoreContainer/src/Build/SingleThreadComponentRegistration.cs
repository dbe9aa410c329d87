using Core.Container.Registration;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Build;

/// <summary>
/// The sources of one service type, without locking; the last source added wins a single resolve.
/// ServiceSourceList is null until a second source is added, then holds all of them in order.
/// </summary>
public class SingleThreadComponentRegistration : IDisposable
{
    public SingleThreadComponentRegistration(Type serviceType) => ServiceType = serviceType;

    public Type ServiceType { get; }
    public IServiceSource LastServiceSource { get; private set; }
    public List<IServiceSource> ServiceSourceList { get; private set; }
    public ThreadSafeComponentRegistration ThreadSafeComponentRegistration { get; private set; }

    public void Add(IServiceSource serviceSource)
    {
        if (LastServiceSource != null && ServiceSourceList == null)
            ServiceSourceList = new List<IServiceSource> { LastServiceSource };

        ServiceSourceList?.Add(serviceSource);
        LastServiceSource = serviceSource;
    }

    public void EnsureThreadSafeComponentRegistrationCreated() =>
        ThreadSafeComponentRegistration ??= new ThreadSafeComponentRegistration(this);

    public void Dispose() => ThreadSafeComponentRegistration?.Dispose();
}
