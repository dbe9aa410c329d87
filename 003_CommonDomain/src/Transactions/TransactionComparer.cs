/*
 * Treats transactions as equal when their Ids match. A null on either side never compares equal,
 * not even null to null, and hashing uses the Id so equal items hash alike.
 */
using System.Collections.Generic;
using Common.Domain.Trade;

namespace Common.Domain.Transactions
{
    public class TransactionComparer : IEqualityComparer<ITransaction>
    {
        public bool Equals(ITransaction x, ITransaction y)
        {
            if (x == null)
            {
                return false;
            }
            if (y == null)
            {
                return false;
            }
            // Same instance short-circuits before the Id comparison.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x.Id == y.Id;
        }

        public int GetHashCode(ITransaction obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
