/*
 * Copies a view's width and height into a SizeProvider and raises its change event. This happens
 * once at construction and again on every SizeChanged from the view, until Dispose unsubscribes.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Base.MvcAbstractions;
using System;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class SizeController : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        private readonly SizeProvider _sizeProvider;
        private readonly IViewWithSize _view;

        public SizeController(IViewWithSize view, ISizeProvider sizeProvider)
        {
            _view = view;
            _view.SizeChanged += OnSizeChanged;
            // The cast requires the concrete SizeProvider class; any other ISizeProvider throws
            // InvalidCastException here.
            _sizeProvider = (SizeProvider)sizeProvider;
            OnSizeChanged();
        }

        private void OnSizeChanged()
        {
            var width = _view.Width;
            var height = _view.Height;
            // A NaN width or height is logged and skipped, so the provider keeps its previous
            // values and raises no event.
            if (double.IsNaN(width) || double.IsNaN(height))
            {
                _logger.Error("_view width or height is NaN");
                return;
            }

            _sizeProvider.SetWidthAndHeight(width, height);
            _sizeProvider.RaiseSizeChanged();
        }

        public void Dispose()
        {
            _view.SizeChanged -= OnSizeChanged;
        }
    }
}
