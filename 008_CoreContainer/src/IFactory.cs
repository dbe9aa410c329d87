/*
 * Declares factory interfaces that take zero to seven arguments and produce a service on each
 * Create call. Arguments are contravariant and the result is covariant, so a factory can stand in
 * where a more specific argument type or a less specific result is expected.
 */
namespace Core.Container;

/// <summary>
/// Creates a TService on each call; the arguments are passed to its constructor as parameters.
/// </summary>
public interface IFactory<out TService>
{
    TService Create();
}

/// <summary>
/// Example of the variance, where Circle derives from Shape: an IFactory&lt;object, Circle&gt; can
/// be used as an IFactory&lt;string, Shape&gt;, since any string is an object and any Circle is a
/// Shape.
/// </summary>
public interface IFactory<in TParameter, out TService>
{
    TService Create(TParameter parameter);
}

public interface IFactory<in TParameter1, in TParameter2, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2);
}

public interface IFactory<in TParameter1, in TParameter2, in TParameter3, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3);
}

public interface IFactory<in TParameter1, in TParameter2, in TParameter3, in TParameter4, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4);
}

public interface IFactory<in TParameter1, in TParameter2, in TParameter3, in TParameter4, in TParameter5, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4,
        TParameter5 parameter5);
}

public interface IFactory<in TParameter1, in TParameter2, in TParameter3, in TParameter4, in TParameter5,
    in TParameter6, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4,
        TParameter5 parameter5, TParameter6 parameter6);
}

public interface IFactory<in TParameter1, in TParameter2, in TParameter3, in TParameter4, in TParameter5,
    in TParameter6, in TParameter7, out TService>
{
    TService Create(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, TParameter4 parameter4,
        TParameter5 parameter5, TParameter6 parameter6, TParameter7 parameter7);
}
