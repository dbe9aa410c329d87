namespace Core.Container.Attributes;

/// <summary>
/// Registers the marked class for the given services; the kind defaults to a single instance,
/// and [InstancePerDependency] or [InstancePerApplication] on the class set it too.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class ExportAttribute : Attribute
{
    public ExportAttribute(params Type[] services) : this(InstanceKind.Default, (string) null, services)
    {
    }

    public ExportAttribute(string featureKey, params Type[] services) : this(InstanceKind.Default, featureKey, services)
    {
    }

    public ExportAttribute(Type service, InstanceKind instanceKind) : this(instanceKind, (string) null, service)
    {
    }

    public ExportAttribute(InstanceKind instanceKind, params Type[] services) : this(instanceKind, (string) null, services)
    {
    }

    public ExportAttribute(InstanceKind instanceKind, string featureKey, params Type[] services)
    {
        InstanceKind = instanceKind;
        FeatureKey = featureKey;
        Services = services ?? Type.EmptyTypes;
    }

    public InstanceKind InstanceKind { get; }
    public string FeatureKey { get; }
    public Type[] Services { get; }
}

/// <summary>
/// The exported class is created once for the whole application.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class InstancePerApplicationAttribute : Attribute
{
}

/// <summary>
/// The exported class is created anew for every resolve.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class InstancePerDependencyAttribute : Attribute
{
}
