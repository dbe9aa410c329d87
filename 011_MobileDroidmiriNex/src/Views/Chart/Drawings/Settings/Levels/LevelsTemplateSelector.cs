/*
 * Maps items in the drawing levels list to row types for the expandable recycler view.
 * GetItemViewType classifies each item as Group (1) for an IDrawingLevelGroupViewModel or Item (2)
 * for an IExtendedDrawingLevelViewModel. The recycler then passes that number to GetItemLayoutId
 * to choose the layout to inflate, and to GetViewHolderCreator to build the matching holder. Any
 * other item or view type throws ArgumentOutOfRangeException, and a null item throws
 * ArgumentNullException.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class LevelsTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These numbers only need to be distinct and to agree across all three methods.
        /// </summary>
        private const int Group = 1;
        private const int Item = 2;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Group:
                    return Resource.Layout.item_drawing_level_group;
                case Item:
                    return Resource.Layout.item_extended_drawing_level;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Group:
                    return CreateDrawingLevelGroupViewHolder;
                case Item:
                    return CreateExtendedDrawingLevelViewHolder;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public int GetItemViewType(object item)
        {
            switch (item)
            {
                // The group interface is checked first, so an item implementing both interfaces
                // would become a group row.
                case IDrawingLevelGroupViewModel _:
                    return Group;
                case IExtendedDrawingLevelViewModel _:
                    return Item;
                // Null is handled separately because the default case calls item.GetType() to
                // build its message.
                case null:
                    throw new ArgumentNullException(nameof(item));
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        /// <summary>
        /// Each of these factories is returned as a method group by GetViewHolderCreator and wraps
        /// an inflated row view in its holder.
        /// </summary>
        private static MvxRecyclerViewHolder CreateDrawingLevelGroupViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new DrawingLevelGroupView(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateExtendedDrawingLevelViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new ExtendedDrawingLevelView(itemView, context);
        }
    }
}
