namespace Core.Container.Attributes;

/// <summary>
/// How the [Export] attributes become registrations: read by reflection when the container is
/// built, or turned into registrations when the app is compiled.
/// </summary>
public enum AttributeHandlingMode
{
    Runtime,
    CompileTime,
}
