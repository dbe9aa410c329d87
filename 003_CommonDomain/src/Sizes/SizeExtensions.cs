/*
 * Returns a non-negative size: a stake size keeps its kind with the absolute stake, and any other
 * kind gets the absolute volume with the same lot size.
 */
using System;
using Common.Domain.Sizes;
using JetBrains.Annotations;

namespace Common.Domain.Sizes
{
    [PublicAPI]
    public static class SizeExtensions
    {
        public static Size Abs([NotNull] this Size size) => size.Kind == DomainSizeKind.Stake
            ? Size.FromStake(Math.Abs(size.Stake))
            : Size.FromVolume(Math.Abs(size.Volume), size.LotSize);
    }
}
