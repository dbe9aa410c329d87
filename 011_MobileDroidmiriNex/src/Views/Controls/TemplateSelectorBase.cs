/*
 * Recycler view template selector that maps each item to a view kind, then maps that kind to a
 * layout id and a view holder factory. Subclasses supply the three dictionaries used for this. The
 * kind travels as the int view type that the recycler passes back, so TViewKind must be an enum
 * with int as its underlying type for the boxing casts to succeed.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TemplateSelectorBase<TViewKind> : IExtendedTemplateSelector
        where TViewKind : struct
    {
        protected virtual Dictionary<TViewKind, int> ViewKindToLayoutIdDictionary { get; }
        protected virtual Dictionary<TViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; }
        protected virtual Dictionary<Type, TViewKind> DataContextToViewKindDictionary { get; }

        protected delegate MvxRecyclerViewHolder ViewHolderFactory(View view, IMvxAndroidBindingContext context);
        
        public int GetItemViewType(object item)
        {
            var itemKind = GetItemKind(item);
            // Boxing and then unboxing to int works only for an enum whose underlying type is int;
            // any other type throws InvalidCastException.
            return (int)(object)itemKind;
        }

        public int GetItemLayoutId(int intItemViewKind)
        {
            var itemKind = (TViewKind)(object)intItemViewKind;
            // A kind missing from the dictionary throws KeyNotFoundException.
            return ViewKindToLayoutIdDictionary[itemKind];
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int intItemViewKind)
        {
            var itemKind = (TViewKind)(object)intItemViewKind;
            return ViewKindToViewHolderFactoryDictionary[itemKind].Invoke;
        }
        
        protected virtual TViewKind GetItemKind(object item)
        {
            var type = item.GetType();
            
            // Matching uses IsAssignableFrom, so a derived item type matches an entry for its base
            // type or interface. The first match in the dictionary's enumeration order wins.
            foreach (var (dataContextType, itemViewKind) in DataContextToViewKindDictionary)
            {
                if (dataContextType.IsAssignableFrom(type))
                {
                    return itemViewKind;
                }
            }
            
            var message = $"{nameof(DataContextToViewKindDictionary)} doesn't contain kind for {type}";
            throw new InvalidOperationException(message);
        }
    }
}
