namespace Core.Container.Creation;

/// <summary>
/// Creates one instance from the component context of the scope that will hold it.
/// </summary>
public interface IDependencyFactory
{
    object Create(IComponentContext componentContext);
}
