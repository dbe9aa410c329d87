namespace Core.Container.Attributes;

/// <summary>
/// The root container is the outer scope; every scope begun from it is inner.
/// </summary>
public enum LifetimeScopeKind
{
    Root,
    Outer = Root,
    Inner
}
