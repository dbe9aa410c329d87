/*
 * A list item view that shows a single piece of text taken from each item of type T. The text is
 * read through a supplied expression and, optionally, run through a converter. Instances come only
 * from CreateAndInitialize, which constructs the view and then initializes it. Dropdowns such as
 * the entry price trigger list use it as their row factory.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class PlainTextSpinnerItemView<T, TSourceProperty> : BaseListItemView<PlainTextSpinnerItemView<T, TSourceProperty>, T>
    {
        #region Fields

        private readonly ValueConverter<TSourceProperty, string> _converter;

        /// <summary>
        /// Selects the value to display from the item, for example an option's Title.
        /// </summary>
        private readonly Expression<Func<T, TSourceProperty>> _textObtainingExpression;

        #endregion

        #region Constructors

        private PlainTextSpinnerItemView(
            IMvxLayoutInflaterHolder inflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            ValueConverter<TSourceProperty, string> converter = null)
            : base(inflaterHolder, dataContext, parent, templateId)
        {
            _textObtainingExpression = textObtainingExpression;
            _converter = converter;
        }

        /// <summary>
        /// The constructor is private, so this is the only way to get an instance. It stores the
        /// expression and converter in fields first and calls Initialize afterwards, so
        /// CreateBindings can read them.
        /// </summary>
        public static PlainTextSpinnerItemView<T, TSourceProperty> CreateAndInitialize(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            ValueConverter<TSourceProperty, string> converter = null)
        {
            var result = new PlainTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, converter);

            result.Initialize();
            return result;
        }

        #endregion

        #region Overrides

        protected override void CreateBindings(BindingDescriptionSet<PlainTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The inflated template's root view is expected to be a TextView; the `as` cast yields
            // null for any other root.
            var textView = Content as TextView;
            bindingSet.BindText(textView, _textObtainingExpression, _converter);
        }

        #endregion
    }
}
