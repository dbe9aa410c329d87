/*
 * A pluggable equality test. Because it is contravariant in T, an IEqualer<object> can stand in
 * wherever an IEqualer<string> is expected.
 */
namespace Common.Domain.Equality
{
    public interface IEqualer<in T>
    {
        bool AreEqual(T x, T y);
    }
}
