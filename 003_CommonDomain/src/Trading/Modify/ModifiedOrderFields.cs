/*
 * Value type flagging which fields of an order a modification touches. Every flag defaults to
 * false, so a caller names only the changed ones. Equality and hashing cover all six flags,
 * including the volume flag. That flag is held in a private field with no public getter, so
 * outside code can only see it through comparisons.
 */
namespace Common.Domain.Trading.Modify
{
    public struct ModifiedOrderFields
    {
        private readonly bool _isVolumeChanged;

        public ModifiedOrderFields(bool isStopLossChanged = false, bool isTakeProfitChanged = false,
            bool isEntryPriceChanged = false, bool isExpirationDateChanged = false, bool isVolumeChanged = false,
            bool isStakeChanged = false)
        {
            IsStakeChanged = isStakeChanged;
            IsStopLossChanged = isStopLossChanged;
            IsTakeProfitChanged = isTakeProfitChanged;
            IsEntryPriceChanged = isEntryPriceChanged;
            IsExpirationDateChanged = isExpirationDateChanged;
            _isVolumeChanged = isVolumeChanged;
        }

        public bool IsEntryPriceChanged { get; }

        public bool IsExpirationDateChanged { get; }

        public bool IsStopLossChanged { get; }

        public bool IsTakeProfitChanged { get; }

        public bool IsStakeChanged { get; }

        /// <summary>
        /// Compares flag by flag; two instances are equal only when all six match, so stop loss
        /// alone and stop loss plus volume are unequal.
        /// </summary>
        public bool Equals(ModifiedOrderFields other)
        {
            return IsEntryPriceChanged.Equals(other.IsEntryPriceChanged) && IsExpirationDateChanged.Equals(other.IsExpirationDateChanged) && _isVolumeChanged.Equals(other._isVolumeChanged) && IsStopLossChanged.Equals(other.IsStopLossChanged) && IsTakeProfitChanged.Equals(other.IsTakeProfitChanged) && IsStakeChanged.Equals(other.IsStakeChanged);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A boxed value of another type, such as a plain bool, gives false before any unboxing
            // cast is tried.
            return obj is ModifiedOrderFields && Equals((ModifiedOrderFields)obj);
        }

        public override int GetHashCode()
        {
            // Folds the six flags in a fixed order, multiplying by 397 and xoring in the next
            // flag, so which flags are set, not just how many, shapes the hash.
            return ((((IsEntryPriceChanged.GetHashCode() * 397 ^ IsExpirationDateChanged.GetHashCode()) * 397 ^ _isVolumeChanged.GetHashCode()) * 397 ^ IsStopLossChanged.GetHashCode()) * 397 ^ IsTakeProfitChanged.GetHashCode()) * 397 ^ IsStakeChanged.GetHashCode();
        }
    }
}
