/*
 * Immutable holder for seven optional target values. Each one is copied from the constructor
 * argument in the matching position into a get-only property, and any of them may be null.
 */
using Core.Container.Attributes;

namespace Common.Domain.Autochartist
{
    public class FibonacciAutochartistTargets : IFibonacciAutochartistTargets
    {
        /// <summary>
        /// All seven parameters are double?, so their order is the only thing that tells them apart
        /// at a call site.
        /// </summary>
        public FibonacciAutochartistTargets(double? target3,
            double? target5, double? target6, double? target7, double? target10, double? target12, double? target16)
        {
            Target3 = target3;
            Target5 = target5;
            Target6 = target6;
            Target7 = target7;
            Target10 = target10;
            Target12 = target12;
            Target16 = target16;
        }

        public double? Target3 { get; }
        public double? Target5 { get; }
        public double? Target6 { get; }
        public double? Target7 { get; }
        public double? Target10 { get; }
        public double? Target12 { get; }
        public double? Target16 { get; }
    }
}
