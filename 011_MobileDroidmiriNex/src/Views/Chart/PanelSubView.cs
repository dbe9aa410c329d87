/*
 * Base for chart panel sub-views that draw on a canvas. Assigning PanelViewModel hooks Invalidate
 * to the view model's RedrawRequired event and to the chart's FlingFinished event. OnDraw then
 * forwards to the subclass's DrawOnCanvas only when the drawing conditions hold.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Performance;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Core.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public abstract class PanelSubView : ViewWithLogs
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        private IPanelViewModel _panelViewModel;

        protected PanelSubView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected abstract bool DrawInFlingMode { get; }
        protected bool IsInFlingMode => PanelViewModel?.ChartContext.FlingEffect.IsInProgress ?? false;

        protected abstract bool IsDrawAllowed { get; }

        [SetToNullAfterBinding]
        public IPanelViewModel PanelViewModel
        {
            get => _panelViewModel;
            set
            {
                // The old view model is unhooked before the swap so it can no longer invalidate
                // this view. Assigning the same instance again unsubscribes and resubscribes,
                // which leaves exactly one handler per event.
                if (_panelViewModel is not null)
                {
                    _panelViewModel.RedrawRequired -= Invalidate;
                    _panelViewModel.ChartContext.FlingEffect.FlingFinished -= Invalidate;
                }
                
                _panelViewModel = value;

                if (_panelViewModel is not null)
                {
                    _panelViewModel.RedrawRequired += Invalidate;
                    _panelViewModel.ChartContext.FlingEffect.FlingFinished += Invalidate;
                }
            }
        }

        public override void Invalidate()
        {
            using (SystemTrace.Measure())
            {
                base.Invalidate();
            }
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            // Because && binds tighter than ||, drawing is skipped in three cases: a fling is
            // running and the subclass opts out of fling drawing, no view model is set, or
            // IsDrawAllowed is false. A frame skipped during a fling is redrawn once FlingFinished
            // calls Invalidate.
            if (IsInFlingMode && !DrawInFlingMode || PanelViewModel is null || !IsDrawAllowed)
            {
                return;
            }
            
            base.OnDraw(canvas);

            if (canvas is null)
            {
                _logger.Error("Canvas is null");
                return;
            }
            
            DrawOnCanvas(canvas);
        }

        protected abstract void DrawOnCanvas(Canvas canvas);
    }
}
