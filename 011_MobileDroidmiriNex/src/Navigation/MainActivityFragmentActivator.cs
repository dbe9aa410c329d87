/*
 * Creates fragments for navigation. It maps a view model type to its fragment type, then
 * instantiates that fragment by Java class name against the main activity, with an argument bundle
 * from the bundle service. A back stack item gets a bundle carrying its Id and comes back as
 * IBackStackView. A tab view model gets a bundle carrying its registry key.
 */
using System;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Navigation
{
    public sealed class MainActivityFragmentActivator : IBackStackViewActivator
    {
        private readonly IDataContextBundleService _dataContextBundleService;
        private readonly MainActivity _mainActivity;

        public MainActivityFragmentActivator(MainActivity mainActivity, IDataContextBundleService dataContextBundleService)
        {
            _mainActivity = mainActivity;
            _dataContextBundleService = dataContextBundleService;
        }

        public IBackStackView Create(IBackStackItem backStackItem)
        {
            ThreadAssert.IsUI();
            var bundle = _dataContextBundleService.PrepareBundle(backStackItem);
            // CastTo is applied to the fragment that the map returns for the item's view model
            // type.
            return InstantiateFragment(backStackItem.ViewModelType, bundle).CastTo<IBackStackView>();
        }

        public Fragment Create(ITabViewModel tabViewModel)
        {
            var bundle = _dataContextBundleService.PrepareBundle(tabViewModel);
            return InstantiateFragment(tabViewModel.GetType(), bundle);
        }

        private Fragment InstantiateFragment(Type viewModelType, Android.OS.Bundle bundle)
        {
            // Fragment.Instantiate takes a Java class name, so the mapped .NET fragment type is
            // converted through Class.FromType before its name is read.
            var fragmentName = Class.FromType(ViewModelToFragmentTypeMap.GetFragmentTypeForViewModel(viewModelType)).Name;
            return Fragment.Instantiate(_mainActivity, fragmentName, bundle);
        }
    }
}
