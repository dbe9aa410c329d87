/*
 * List item view for a symbol selector entry that shows the symbol's title and a status icon
 * picked from the symbol's state. The constructor is private, so instances come only from
 * CreateAndInitialize, which runs Initialize on the new view before returning it.
 */
using System.Linq.Expressions;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class SymbolSelectorItemView : BaseListItemView<SymbolSelectorItemView,
        ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext,
            ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Both child views are looked up inside Content on each access, not cached.
        /// </summary>
        private TextView SymbolNameTextView => Content.FindViewById<TextView>(Resource.Id.symbolNameTextView);
        private ImageView StatusImageView => Content.FindViewById<ImageView>(Resource.Id.statusImageView);

        public static SymbolSelectorItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, ViewGroup parent, int templateId)
        {
            var symbolSelectorItemView = new SymbolSelectorItemView(layoutInflaterHolder, dataContext, parent, templateId);
            symbolSelectorItemView.Initialize();

            return symbolSelectorItemView;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SymbolNameTextView, vm => vm.Title);
            // The icon's resource id is produced by converting SymbolStatus.Value.SymbolState, so
            // the status holder must carry a value when this binding reads it.
            bindingSet.BindImageResourceFromId(StatusImageView, vm => vm.SymbolStatus.Value.SymbolState,
                SymbolStateToImageIdConverter.Instance);
        }
    }
}
