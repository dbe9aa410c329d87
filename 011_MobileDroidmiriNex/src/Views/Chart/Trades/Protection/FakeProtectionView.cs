/*
 * Hosts one FakeProtectionDetailsView inside a bindable frame layout and feeds it from an
 * IChartProtectionViewModel. AddSubviews creates and adds the child and CreateBindings pushes
 * view-model values into its setters. RemoveSubviews detaches and disposes the child.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class FakeProtectionView : BindableFrameLayout<FakeProtectionView, IChartProtectionViewModel>
    {
        public FakeProtectionView(Context context, IAttributeSet attributes) : base(context, attributes)
        {
        }

        /// <summary>
        /// This is null until AddSubviews runs with a Context.
        /// </summary>
        private FakeProtectionDetailsView FakeProtectionDetailsView { get; set; }
        protected override InflatePriority InflatePriority => InflatePriority.Third;

        protected override void AddSubviews()
        {
            // Without a Context no child is created, so the property stays null.
            if (Context == null)
            {
                return;
            }

            FakeProtectionDetailsView = new FakeProtectionDetailsView(Context, null);
            AddView(FakeProtectionDetailsView);
        }

        protected override void RemoveSubviews()
        {
            // The child is removed from the layout before it is disposed.
            RemoveView(FakeProtectionDetailsView);
            FakeProtectionDetailsView?.Dispose();
        }

        protected override void CreateBindings(BindingDescriptionSet<FakeProtectionView, IChartProtectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // PanelContext uses a nullifying binding. When null is assigned, the child's setter
            // unregisters its transformation listener. The background color is converted to an
            // Android color before assignment, and Bounds and DirtyPrice go through helpers that
            // take the whole view model.
            bindingSet
                .BindBounds(FakeProtectionDetailsView, vm => vm)
                .BindOneWayNullifyOnDispose(FakeProtectionDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.DirectionCoefficient = value, vm => vm.DirectionCoefficient)
                .BindProtectionDirtyPrice(FakeProtectionDetailsView, vm => vm)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.EntryPrice = value, vm => vm.EntryPrice)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.Title = value, vm => vm.ProtectionDetails.Title)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
        }
    }
}
