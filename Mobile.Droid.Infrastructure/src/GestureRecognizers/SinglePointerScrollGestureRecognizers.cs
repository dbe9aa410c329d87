using System;
using Common.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.Infrastructure.GestureRecognizers
{
    /// <summary>How far a finger moved since the last scroll event, in pixels.</summary>
    public readonly struct PixelDelta
    {
        public PixelDelta(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }

    /// <summary>Reports scrolls with one finger on a view (position and delta), and when a second finger comes.</summary>
    public interface ISinglePointerScrollGestureRecognizer
    {
        event Action<PixelCoordinates, PixelDelta> Scroll;

        event Action ExtraPointerDetected;

        void Release();
    }

    public interface ISinglePointerScrollGestureRecognizerFactory
    {
        ISinglePointerScrollGestureRecognizer Create(IView view);

        /// <summary>A recognizer that passes on at most one scroll per frame, the deltas in between summed.</summary>
        ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view);
    }
}
