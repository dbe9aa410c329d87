using System;

namespace Mobile.Droid.miriNex.Extensions;

// Equality of the text-bounds cache key: the same text measured with the same paint key.
public readonly partial struct StringPaintKeyKey
{
    public bool Equals(StringPaintKeyKey other) => _paintKey.Equals(other._paintKey) && string.Equals(_value, other._value, StringComparison.Ordinal);
}
