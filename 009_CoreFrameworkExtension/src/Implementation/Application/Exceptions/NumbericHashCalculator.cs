/*
 * Turns strings into uint hashes and joins two hashes into one number of at most eight decimal
 * digits.
 */
namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
    public static class NumbericHashCalculator
    {
        public static uint CalculateHash(string customString)
        {
            uint hash = 1;

            foreach (var section in customString)
            {
                // Multiplication binds tighter than XOR, so each step is (hash * 397) ^ char; "a"
                // gives 397 ^ 97 = 492.
                hash = hash * 397 ^ section;
            }

            return hash;
        }

        public static uint CompositeHash(uint leftHash, uint rightHash)
        {
            unchecked
            {
                // Keeps the last four decimal digits of each: 123456 and 987654 give 3456 * 10000
                // + 7654 = 34567654, at most 99,999,999.
                return leftHash % 10000 * 10000 + rightHash % 10000;
            }
        }
    }
}
