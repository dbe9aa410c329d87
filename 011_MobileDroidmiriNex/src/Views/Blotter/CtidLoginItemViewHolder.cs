/*
 * Shows one CtidLogin entry in a blotter list: application, device, sign-in time, city and IP
 * address texts, a manage-sessions button and, where Google Maps is available, a lite-mode map of
 * the sign-in coordinate. Map availability is checked in two places. The constructor shrinks the
 * row when maps are missing, and OnViewStubInflated either adds a MapView to the container or
 * hides the container. _mapView, set only in that inflate step, decides whether CreateBindings
 * adds the coordinate binding.
 */
using Android.Gms.Maps;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class CtidLoginItemViewHolder : RecyclerViewHolderWithViewStub<ICtidLoginItemViewModel>
    {
        #region Fields

        /// <summary>
        /// Created in OnViewStubInflated only when Google Maps is available, and null otherwise.
        /// </summary>
        private MapView _mapView;

        #endregion

        #region Elements

        #region Title

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.TimeTextView);

        #endregion

        #region Map container

        private FrameLayout MapContainer => FindViewById<FrameLayout>(Resource.Id.MapContainer);

        #endregion

        #region Application container

        private TextView ApplicationTitleTextView => FindViewById<TextView>(Resource.Id.ApplicationTitleTextView);
        private TextView ApplicationValueTextView => FindViewById<TextView>(Resource.Id.ApplicationValueTextView);

        #endregion

        #region Device container

        private TextView DeviceTitleTextView => FindViewById<TextView>(Resource.Id.DeviceTitleTextView);
        private TextView DeviceValueTextView => FindViewById<TextView>(Resource.Id.DeviceValueTextView);

        #endregion

        #region Signin time container

        private TextView SignInTimeTitleTextView => FindViewById<TextView>(Resource.Id.SignInTimeTitleTextView);
        private TextView SignInTimeValueTextView => FindViewById<TextView>(Resource.Id.SignInTimeValueTextView);

        #endregion

        #region Location container

        private TextView LocationTitleTextView => FindViewById<TextView>(Resource.Id.LocationTitleTextView);
        private TextView LocationValueTextView => FindViewById<TextView>(Resource.Id.LocationValueTextView);

        #endregion

        #region IpAddress container

        private TextView IpAddressTitleTextView => FindViewById<TextView>(Resource.Id.IpAddressTitleTextView);
        private TextView IpAddressValueTextView => FindViewById<TextView>(Resource.Id.IpAddressValueTextView);

        #endregion

        #region ManageSessionsButton

        private Button ManageSessionsButton => FindViewById<Button>(Resource.Id.ManageSessionsButton);

        #endregion

        #endregion

        #region Constructors

        public CtidLoginItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
            // The row height is reduced in the constructor so the row never reserves space for a
            // map that can't be shown.
            if (!GoogleMapAvailabilityService.IsGoogleMapAvailable())
            {
                // The checked context makes the int cast throw OverflowException instead of
                // wrapping if the pixel value for 296 doesn't fit. The existing LayoutParameters
                // object is changed in place, so the item view must already have layout
                // parameters.
                view.LayoutParameters.Height = checked((int)296.ToPixels());
            }
        }

        #endregion

        #region Properties

        protected override int ViewStubResourceId => Resource.Layout.CtidLoginItemContent;

        #endregion

        #region Methods

        /// <summary>
        /// Writes the title and time straight from the view model, without bindings. The same two
        /// properties are bound again in CreateBindings.
        /// </summary>
        protected override void OnUpdatePreview(ICtidLoginItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void OnViewStubInflated()
        {
            base.OnViewStubInflated();

            if (GoogleMapAvailabilityService.IsGoogleMapAvailable())
            {
                // Lite mode gives a static, non-interactive map. The MapView uses the item view's
                // context and becomes a child of MapContainer.
                var options = new GoogleMapOptions().InvokeLiteMode(true);
                _mapView = new MapView(ItemView.Context, options);

                MapContainer.AddView(_mapView);
            }
            else
            {
                // With no map, the container is removed from layout with Gone, which fits the
                // shorter row height set in the constructor.
                MapContainer.Visibility = ViewStates.Gone;
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICtidLoginItemViewModel>, ICtidLoginItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // One-way text bindings for the title, time and each value field. The time texts come
            // from the Value of their nested time view models.
            bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(ApplicationValueTextView, vm => vm.Application);
            bindingSet.BindText(DeviceValueTextView, vm => vm.Device);
            bindingSet.BindText(SignInTimeValueTextView, vm => vm.SignInTimeViewModel.Value);
            bindingSet.BindText(LocationValueTextView, vm => vm.City);
            bindingSet.BindText(IpAddressValueTextView, vm => vm.IpAddress);

            bindingSet.BindClickAndEnability(ManageSessionsButton, vm => vm.ManageSessionsCommand);

            // A null _mapView means no map was created, so the coordinate binding is skipped and
            // nothing binds to a missing view.
            if (_mapView != null)
                bindingSet.BindCoordinate(_mapView, vm => vm.Coordinate);
        }

        /// <summary>
        /// Sets the fixed caption for each value pair and the button label; the values themselves
        /// come from the bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            ApplicationTitleTextView.Text = MobileStrings.Application;
            DeviceTitleTextView.Text = MobileStrings.Device;
            SignInTimeTitleTextView.Text = MobileStrings.SignInTime;
            LocationTitleTextView.Text = MobileStrings.Location;
            IpAddressTitleTextView.Text = MobileStrings.IpAddress;
            ManageSessionsButton.Text = MobileStrings.ManageSessions;
        }

        #endregion
    }
}
