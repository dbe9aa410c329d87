/*
 * Builds and binds one row of the action menu: a caption, an optional subtitle, a click command
 * and an icon chosen by the concrete menu item type. The constructor is private, so rows come only
 * from CreateAndInitialize, which calls Initialize before returning the holder.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Controls.ActionMenu;
using System;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ActionMenuItemHolder : BaseListItemView<ActionMenuItemHolder, IActionMenuItemViewModel>
    {
        private ActionMenuItemHolder(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId) : base(
            layoutInflaterHolder,
            dataContext,
            parent,
            templateId)
        {
        }

        public static ActionMenuItemHolder CreateAndInitialize(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            var itemView = new ActionMenuItemHolder(layoutInflaterHolder, dataContext, parent, templateId);
            itemView.Initialize();
            return itemView;
        }

        protected override void CreateBindings(BindingDescriptionSet<ActionMenuItemHolder, IActionMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The subtitle is hidden when it has no characters. The click command is bound to
            // Content, so the whole row responds rather than a single child view.
            bindingSet
                .BindText(CaptionTextView, vm => vm.Caption)
                .BindText(SubtitleTextView, vm => vm.Subtitle)
                .BindVisibility(SubtitleTextView, vm => vm.Subtitle, subtitle => subtitle.HasChars())
                .BindClick(Content, vm => vm.Command)
                .BindDrawableId(IconImageView, vm => vm, vm => vm switch
                {
                    IAddFundsMenuItemViewModel => Resource.Drawable.ic_funds_18dp,
                    IRemoveFundsMenuItemViewModel => Resource.Drawable.ic_editing_delete_20dp,
                    IRestartCopyingMenuItemViewModel => Resource.Drawable.ic_arrow_right_18dp,
                    ISetEquityStopLossMenuItemViewModel => Resource.Drawable.ic_shield_24dp,
                    IStartCopyingMenuItemViewModel => Resource.Drawable.ic_action_play_copying_24dp,
                    IStopCopyingMenuItemViewModel => Resource.Drawable.ic_action_pause_copying_24dp,
                    _ => throw new ArgumentOutOfRangeException(nameof(vm))
                });
        }

        /// <summary>
        /// These lookups run FindViewById on Content every time they are accessed and are not
        /// cached.
        /// </summary>
        private ImageView IconImageView => Content.FindViewById<ImageView>(Resource.Id.IconImageView);
        private TextView CaptionTextView => Content.FindViewById<TextView>(Resource.Id.CaptionTextView);
        private TextView SubtitleTextView => Content.FindViewById<TextView>(Resource.Id.SubtitleTextView);
    }
}
