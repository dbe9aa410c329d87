using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>Reports single taps on a view, in the view's pixels; Release stops listening.</summary>
    public interface ISingleTapGestureRecognizer
    {
        event Action<PixelCoordinates> SingleTap;

        void Release();
    }

    /// <summary>Reports long presses on a view, in the view's pixels; Release stops listening.</summary>
    public interface ILongTapGestureRecognizer
    {
        event Action<PixelCoordinates> LongTap;

        void Release();
    }

    /// <summary>Reports touches going down, moving, going up and being cancelled on a view; Release stops listening.</summary>
    public interface ITouchGestureRecognizer
    {
        event Action<PixelCoordinates> TouchDown;
        event Action<PixelCoordinates> TouchMoved;
        event Action<PixelCoordinates> TouchUp;
        event Action<PixelCoordinates> TouchCancelled;

        void Release();
    }

    public interface ISingleTapGestureRecognizerFactory
    {
        ISingleTapGestureRecognizer Create(IView view);
    }

    public interface ILongTapGestureRecognizerFactory
    {
        ILongTapGestureRecognizer Create(IView view);
    }

    public interface ITouchGestureRecognizerFactory
    {
        ITouchGestureRecognizer Create(IView view);
    }
}
