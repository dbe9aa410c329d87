namespace Core.Framework.Extension.Application.Exceptions
{
    /// <summary>
    /// A hash code of up to eight decimal digits, short enough for a user to read out.
    /// </summary>
    public interface INumericHashService : IHashCodeCalculator
    {
    }
}
