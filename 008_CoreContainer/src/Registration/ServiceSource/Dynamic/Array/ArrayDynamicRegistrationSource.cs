/*
 * Answers requests for one-dimensional arrays by resolving every registration of the element type
 * on each resolve and returning them as a typed array.
 */
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.Array;

/// <summary>
/// Resolves T[] as every registered T, a new array on each resolve.
/// </summary>
public class ArrayDynamicRegistrationSource : IDynamicRegistrationSource
{
    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource serviceSource)
    {
        // Only rank-one arrays match; a request for int[,] gets no source and the method returns
        // false.
        serviceSource = serviceType.IsArray && serviceType.GetArrayRank() == 1
            ? new ArrayServiceSource(serviceType.GetElementType())
            : null;
        return serviceSource != null;
    }

    private class ArrayServiceSource : IServiceSource
    {
        private readonly Type _elementType;

        public ArrayServiceSource(Type elementType) => _elementType = elementType;

        public object Resolve(IResolutionContext resolutionContext)
        {
            var items = resolutionContext.DefaultComponentContext.ResolveAll(_elementType);
            // The array is created with the element type so that the result can be cast to T[];
            // Array.Copy fills it, and with no registrations the result is an empty array.
            var array = System.Array.CreateInstance(_elementType, items.Length);
            System.Array.Copy(items, array, items.Length);
            return array;
        }
    }
}
