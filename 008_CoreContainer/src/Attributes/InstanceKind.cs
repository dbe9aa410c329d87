namespace Core.Container.Attributes;

/// <summary>
/// How long a resolved instance lives: one per container, one per resolve, or one per lifetime scope.
/// </summary>
public enum InstanceKind
{
    Single,
    PerDependency,
    PerLifetimeScope,

    // The names that exports written against earlier versions of the container use.
    Default = Single,
    Singleton = Single,
    SingleInstance = Single,
    SingleInstancePerApplication = Single,
    ApplicationLifeCycle = Single,
    Transient = PerDependency,
    InstancePerDependency = PerDependency,
    PerDependencyNotShared = PerDependency,
    NotSingleton = PerDependency,
    MultipleInstance = PerDependency,
    PerRequest = PerDependency,
    InstancePerContext = PerDependency,
    SinglePerLifetimeScope = PerLifetimeScope
}
