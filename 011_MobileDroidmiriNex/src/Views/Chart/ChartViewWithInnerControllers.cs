/*
 * Base for chart views whose helper controllers follow the data context. Each change disposes the
 * old controllers and asks the subclass to build new ones, and detaching from the window disposes
 * them.
 */
using System;
using Android.Content;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Chart
{
	public abstract class ChartViewWithInnerControllers<TView, TViewModel> : Controls.BindableView<TView, TViewModel>
		where TView : Controls.BindableView<TView, TViewModel>
		where TViewModel : class
	{
		public override InflatePriority InflatePriority { get; } = InflatePriority.Second;
		protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

		protected ChartViewWithInnerControllers(Context context) : base(context, null)
		{
		}

		protected ChartViewWithInnerControllers(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override void OnBeforeInflate()
		{
			// Subscribed before inflation so that a data context set while the layout is being
			// built still triggers controller creation.
			BindingContext.DataContextChanged += OnDataContextChanged;
		}

		protected override void OnAfterInflate()
		{
			base.OnAfterInflate();
			// A data context given before the layout was built (the panels get theirs at once) makes the controllers,
			// once the child views scheduled by this inflation are built too.
			if (DataContext != null)
				Post(() =>
				{
					// Checked again because the context may have been cleared between posting and
					// running.
					if (DataContext != null)
						OnDataContextChanged(this, EventArgs.Empty);
				});
		}

		private void OnDataContextChanged(object sender, EventArgs e)
		{
			// Disposing first means the subclass never holds controllers for two view models at
			// once.
			DisposeControllersIfNeeded();
			CreateControllersIfPossible(DataContext);
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			DisposeControllersIfNeeded();
			base.OnLayoutDetachedFromWindow();
		}

		protected abstract void CreateControllersIfPossible(TViewModel newViewModel);
		protected abstract void DisposeControllersIfNeeded();
	}
}
