/*
 * Base view for one collapsible profile section. Bindings copy the section's number, title,
 * messages and state from the view model, and tapping the title, or the icon when present, runs
 * the model's expand command. IsExpanded is bound two-way to the model. An actual change raises
 * BeforeExpanded (only when opening) and then IsExpandedChanged, and queues the properties
 * container's visibility change on the UI thread; an opening also queues AfterExpanded in a
 * further dispatch. Subclasses supply the id of the properties list, and the first inflation of
 * its items source that the handler receives is reported through PropertiesInflated.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Sections;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public abstract class ProfileSectionViewBase<TView, TViewModel> : BindableView<TView, TViewModel>
		where TView : BindableView<TView, TViewModel>
		where TViewModel : class, IKycProfileSectionViewModel
	{
		/// <summary>
		/// Backing value for IsExpanded; it changes only through the setter, which is also where
		/// the expansion events are raised.
		/// </summary>
		private bool _isExpanded;
		/// <summary>
		/// Must name a view in this layout, because OnLayoutAttachedToWindow subscribes to
		/// PropertiesListView with no null check.
		/// </summary>
		protected abstract int PropertiesListViewId { get; }

		public ProfileSectionViewBase(Context context) : base(context, null)
		{
		}

		public ProfileSectionViewBase(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		public bool IsExpanded
		{
			get
			{
				return this._isExpanded;
			}

			[UsedImplicitly]
			set
			{
				// Setting the current value does nothing, so the two-way binding echoing a value
				// back raises no second round of events.
				if (this._isExpanded == value)
				{
					return;
				}

				if (value)
				{
					// Raised before the field changes, so handlers still read IsExpanded as false.
					this.BeforeExpanded.Raise();
				}

				this._isExpanded = value;
				this.IsExpandedChanged.Raise();

				var uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();

				// The lambda uses the captured value, not the field, so a later toggle does not
				// change what this dispatch applies.
				uiThreadDispatcher.ExecuteAsync(() =>
				{
					var propertiesContainer = this.FindViewById(Resource.Id.PropertiesContainer);

					if (propertiesContainer != null)
					{
						propertiesContainer.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
					}

					if (value)
					{
						// Queued as a second dispatch, so AfterExpanded runs only after the
						// visibility change above; collapsing raises no matching after-event.
						uiThreadDispatcher.ExecuteAsync(() =>
						{
							this.AfterExpanded.Raise();
						});
					}
				});
			}
		}

		/// <summary>
		/// Stays false until the list first reports inflation, then copies the list's own flag.
		/// </summary>
		public bool IsPropertiesInflated { get; private set; }

		protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(SectionNumberTextView, model => model.Number, IntToStringConverter.Instance)
				.BindText(TitleTextView, model => model.Title)
				.BindText(ErrorMessageTextView, model => model.ErrorMessage)
				.BindText(WarningMessageTextView, model => model.WarningMessage)

				.BindVisibility(DraftSectionStateView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Draft)
				.BindVisibility(CompletedSectionStateView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Completed)
				.BindVisibility(ErrorSectionStateView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Error)
				.BindVisibility(WarningSectionStateView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Warning)

				.BindVisibility(ErrorMessageTextView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Error)
				.BindVisibility(WarningMessageTextView,
					model => model.State,
					EqualToVisibleNotEqualToGoneConverter.Instance,
					SectionState.Warning)

				.BindClickAndEnability(TitleLayout, model => model.ExpandCommand);

			// Some layouts have no icon area, so its expand binding is optional.
			if (this.IconLayout != null)
			{
				bindingSet.BindClickAndEnability(IconLayout, model => model.ExpandCommand);
			}

			// Two-way: model changes drive the setter above, and setter changes are pushed back to
			// the model.
			bindingSet
				.BindProperty(this, view => view.IsExpanded, model => model.IsExpanded, BindingMode.TwoWay);
		}

		public event EventHandler BeforeExpanded;
		public event EventHandler IsExpandedChanged;
		public event EventHandler AfterExpanded;
		public event EventHandler PropertiesInflated;

		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();

			// Subscribes on every attach; the handler removes itself after it first runs.
			this.PropertiesListView.ItemsSourceInflated += this.OnPropertiesListViewItemsSourceInflated;
		}

		private void OnPropertiesListViewItemsSourceInflated()
		{
			// Unsubscribing first means later inflations of the same list do not raise
			// PropertiesInflated again.
			this.PropertiesListView.ItemsSourceInflated -= this.OnPropertiesListViewItemsSourceInflated;

			IsPropertiesInflated = this.PropertiesListView.IsItemsSourceInflated;
			this.PropertiesInflated.Raise();
		}

		/// <summary>
		/// Each accessor searches the view tree on every call; nothing is cached.
		/// </summary>
		private TextView WarningMessageTextView
			=> this.FindViewById<TextView>(Resource.Id.WarningMessageTextView);

		private TextView ErrorMessageTextView
			=> this.FindViewById<TextView>(Resource.Id.ErrorMessageTextView);

		private View DraftSectionStateView
			=> this.FindViewById<View>(Resource.Id.DraftSectionStateView);

		private View CompletedSectionStateView
			=> this.FindViewById<View>(Resource.Id.CompletedSectionStateView);

		private View ErrorSectionStateView
			=> this.FindViewById<View>(Resource.Id.ErrorSectionStateView);

		private View WarningSectionStateView
			=> this.FindViewById<View>(Resource.Id.WarningSectionStateView);

		private TextView SectionNumberTextView
			=> this.FindViewById<TextView>(Resource.Id.SectionNumberTextView);

		private TextView TitleTextView
			=> this.FindViewById<TextView>(Resource.Id.TitleTextView);

		private ViewGroup TitleLayout
			=> this.FindViewById<ViewGroup>(Resource.Id.TitleLayout);

		private ViewGroup IconLayout
			=> this.FindViewById<ViewGroup>(Resource.Id.IconLayout);

		/// <summary>
		/// Looked up by the subclass's id rather than a fixed resource.
		/// </summary>
		protected DecoratedRecyclerView PropertiesListView
			=> this.FindViewById<DecoratedRecyclerView>(this.PropertiesListViewId);
	}
}
