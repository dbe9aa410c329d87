/*
 * Adds the keyboard height to the bottom margin of an empty-state text view while the keyboard is
 * shown, and sets it back to the default margin when the keyboard hides. The constructor
 * subscribes to both keyboard events and Dispose unsubscribes from them. The handlers act only
 * when the supplied data context type equals the type of the current tab view model. Callers get
 * instances through Attach, which uses a container factory to supply the keyboard source and the
 * top view model service.
 */
using System;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Services.Navigation;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.TestInstrumentation;
using Mobile.Infrastructure.Services;
using static AndroidX.AppCompat.Widget.AppCompatTextView;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FixNoItemsTextViewOnKeyboardShownBehaviour : MemoryTrackingObject, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FixNoItemsTextViewOnKeyboardShownBehaviour));

        private readonly Func<Type> _getDataContextType;
        private readonly IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;
        private readonly AppCompatTextView _noItemsTextView;
        private readonly ITopViewModelService _topViewModelService;
        
        public FixNoItemsTextViewOnKeyboardShownBehaviour(
            Func<Type> getDataContextType,
            AppCompatTextView noItemsTextView,
            IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource,
            ITopViewModelService topViewModelService)
        {
            _keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
            _topViewModelService = topViewModelService;
            
            _getDataContextType = getDataContextType;
            _noItemsTextView = noItemsTextView;

            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillBeShown;
            _keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHide;
        }

        /// <summary>
        /// Compares types, not instances. If the data context is null and there is no current tab,
        /// both sides are null and the check counts as true.
        /// </summary>
        private bool IsAttachedTabVisibleToUser => _getDataContextType() == _topViewModelService.UIThreadCurrentTabViewModel?.GetType();

        private void OnKeyboardWillHide()
        {
            if (IsAttachedTabVisibleToUser)
            {
                // Zero extra height leaves just the default dimension.
                RefreshNoItemsTextBottomMargin(0f);
            }
        }

        private void OnKeyboardWillBeShown(float keyboardHeight)
        {
            if (IsAttachedTabVisibleToUser)
            {
                RefreshNoItemsTextBottomMargin(keyboardHeight);
            }
        }

        private void RefreshNoItemsTextBottomMargin(float bottomMargin)
        {
            if (_noItemsTextView.LayoutParameters is FrameLayout.LayoutParams frameLayout)
            {
                // GetDimension returns pixels; for example, with a default of 16 and a keyboard
                // height of 300, the margin becomes 316. The checked cast throws OverflowException
                // if the sum does not fit in an int.
                frameLayout.BottomMargin = checked((int)(ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.default_size) + bottomMargin));
            }
            else
            {
                // Layout parameters of any other type are left unchanged and only logged.
                _logger.Error($"Expected proper parent layout cast. Was not LinearLayout or FrameLayout");
            }
        }

        /// <summary>
        /// Resolves the factory from the container on each call, and the caller must dispose the
        /// result to unsubscribe it.
        /// </summary>
        public static IDisposable Attach(Func<Type> getDataContextType, AppCompatTextView noItemsTextView)
        {
            return Resolver.Instance.Resolve<IFactory<Func<Type>, AppCompatTextView, FixNoItemsTextViewOnKeyboardShownBehaviour>>()
                .Create(getDataContextType, noItemsTextView);
        }

        /// <summary>
        /// Removes only the event handlers; the text view keeps the margin it was last given.
        /// </summary>
        public void Dispose()
        {
            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillBeShown;
            _keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHide;
        }
    }
}
