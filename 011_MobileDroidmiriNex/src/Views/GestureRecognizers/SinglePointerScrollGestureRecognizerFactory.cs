/*
 * Builds single-pointer scroll recognizers for an IView, which must be an Android View or the cast
 * throws. CreateWithThrottling wraps the plain recognizer from Create in
 * SinglePointerScrollGestureRecognizerWithThrottling and passes it the injected ILocalTimeService.
 * That wrapper is the only place this factory uses the service.
 */
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.Droid.Infrastructure.GestureRecognizers;
using Common.Domain.Time;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizerFactory : ISinglePointerScrollGestureRecognizerFactory
    {
        private readonly ILocalTimeService _localTimeService;

        public SinglePointerScrollGestureRecognizerFactory(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public ISinglePointerScrollGestureRecognizer Create(IView view)
        {
            return new SinglePointerScrollGestureRecognizer((Android.Views.View) view);
        }

        public ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view)
        {
            return new SinglePointerScrollGestureRecognizerWithThrottling(Create(view), _localTimeService);
        }
    }
}
