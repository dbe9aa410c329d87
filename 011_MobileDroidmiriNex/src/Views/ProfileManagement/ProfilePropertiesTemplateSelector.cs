/*
 * Maps each profile property view model to a recycler view type, a layout and a view holder
 * factory. GetItemViewType tests an item against the interfaces registered in the constructor and
 * returns the matching type id. GetItemLayoutId and GetViewHolderCreator then turn that id into a
 * layout resource and a holder constructor. The two list kinds share one spinner layout and differ
 * only in their holder class. For example, an item implementing IKycProfileDatePropertyViewModel
 * gets id 2, the profile_date_property_item layout and a ProfileDatePropertyViewHolder.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfilePropertiesTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These ids link the three lookups. An id added here needs a case in both switches, or
        /// those calls throw for it.
        /// </summary>
        private const int ProfileStringPropertyViewModelItem = 1;
        private const int ProfileDatePropertyViewModelItem = 2;
        private const int ProfileListPropertyViewModelItem = 3;
        private const int ProfileBooleanPropertyViewModelRadioGroupItem = 4;
        private const int ProfileListWithInfoPropertyViewModelItem = 5;

        /// <summary>
        /// Keyed by interface type. Add throws on a repeated key, so each interface can be
        /// registered only once.
        /// </summary>
        private readonly Dictionary<Type, int> _templatesDictionary = new Dictionary<Type, int>();

        public ProfilePropertiesTemplateSelector()
        {
            // The list-with-info interface is registered ahead of the plain list one. For an item
            // implementing both, which entry wins depends on the order in which GetItemViewType
            // enumerates them.
            _templatesDictionary.Add(typeof(IKycProfileBooleanPropertyViewModel), ProfileBooleanPropertyViewModelRadioGroupItem);
            _templatesDictionary.Add(typeof(IKycProfileListWithInfoPropertyViewModel), ProfileListWithInfoPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileListPropertyViewModel), ProfileListPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileStringPropertyViewModel), ProfileStringPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileDatePropertyViewModel), ProfileDatePropertyViewModelItem);
        }

        public int GetItemViewType(object item)
        {
            // Entries are tested in dictionary enumeration order, and the first interface the item
            // implements wins, so each item gets at most one type id.
            foreach (var serviceType in _templatesDictionary)
            {
                if (serviceType.Key.IsInstanceOfType(item))
                {
                    return serviceType.Value;
                }
            }
            // Reached for a null item, since IsInstanceOfType returns false for null, and for any
            // item implementing none of the registered interfaces.
            throw new ArgumentOutOfRangeException();
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case ProfileStringPropertyViewModelItem:
                    return Resource.Layout.profile_string_property_item;
                case ProfileDatePropertyViewModelItem:
                    return Resource.Layout.profile_date_property_item;
                case ProfileListPropertyViewModelItem:
                    return Resource.Layout.profile_spinner_property_item;
                case ProfileListWithInfoPropertyViewModelItem:
                    return Resource.Layout.profile_spinner_property_item;
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                    return Resource.Layout.profile_radio_group_property_item;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a factory that the recycler calls with the inflated view and the binding
        /// context. Each call of the delegate builds a new holder.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case ProfileStringPropertyViewModelItem:
                    return ProfileStringPropertyViewHolderFactory;
                case ProfileDatePropertyViewModelItem:
                    return ProfileDatePropertyViewHolderFactory;
                case ProfileListPropertyViewModelItem:
                    return ProfileListPropertyViewHolderFactory;
                case ProfileListWithInfoPropertyViewModelItem:
                    return ProfileListWithInfoPropertyViewHolderFactory;
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                    return ProfileBooleanPropertyRadioButtonViewHolderFactory;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each factory only forwards its arguments to the matching holder constructor.
        /// </summary>
        private static MvxRecyclerViewHolder ProfileBooleanPropertyRadioButtonViewHolderFactory(View view,
            IMvxAndroidBindingContext context)
        {
            return new ProfileBooleanPropertyRadioGroupViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileListPropertyViewHolderFactory(View view,
            IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileListWithInfoPropertyViewHolderFactory(View view,
            IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyWithInfoViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileDatePropertyViewHolderFactory(View view,
            IMvxAndroidBindingContext context)
        {
            return new ProfileDatePropertyViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileStringPropertyViewHolderFactory(View view,
            IMvxAndroidBindingContext context)
        {
            return new ProfileStringPropertyViewHolder(view, context);
        }
    }
}
