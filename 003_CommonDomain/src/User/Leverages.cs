/*
 * Leverage values in descending order, from 1000 down to 1.
 */
namespace Common.Domain.User
{
    public static class Leverages
    {
        public static readonly int[] Values = { 1000, 500, 400, 200, 100, 75, 50, 30, 25, 20, 10, 5, 2, 1 };
    }
}
