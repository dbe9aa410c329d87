/*
 * Contract for turning an exception into a hash code given as text.
 */
using System;

namespace Core.Framework.Extension.Application.Exceptions
{
    public interface IHashCodeCalculator
    {
        string CalculateHashCode(Exception exception);
    }
}
