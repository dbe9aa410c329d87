/*
 * Sets up a ComboBoxAdapter so that its selected-item view and its dropdown item views are spinner
 * item views that show text taken from each item. Every overload registers two creator callbacks,
 * one through SetSelectedItemViewCreator and one through SetDropdownItemViewCreator. The adapter
 * later calls these with an inflater, a data context, a parent and a layout id. The overloads
 * differ only in how the text is produced: by one value converter, by a text-selecting expression,
 * by separate converters for each view kind, or by a text expression plus a per-item boolean
 * expression.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ComboBoxAdapterExtensions
    {
        /// <summary>
        /// The identity lambda s =&gt; s hands the item itself to valueConverter, so the converter
        /// alone decides the text. Both creators capture the same converter instance.
        /// </summary>
        public static void SetPlainTextItemView<T>(this ComboBoxAdapter adapter, ValueConverter<T, string> valueConverter)
        {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, T>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s,
                    valueConverter);
            });

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, T>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s,
                    valueConverter);
            });
        }


        /// <summary>
        /// Text comes from textObtainingExpression. Because its result type is object, the spinner
        /// view's second type argument is object rather than T.
        /// </summary>
        public static void SetPlainTextItemView<T>(this ComboBoxAdapter adapter, Expression<Func<T, object>> textObtainingExpression)
        {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression);
            });

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression);
            });
        }

        /// <summary>
        /// Watch the parameter order: dropDownItemValueConverter comes first but goes to the
        /// dropdown creator, which is registered second. selectedItemValueConverter goes to the
        /// selected-item creator.
        /// </summary>
        public static void SetPlainTextItemView<T>(this ComboBoxAdapter adapter, ValueConverter<T, string> dropDownItemValueConverter,
            ValueConverter<T, string> selectedItemValueConverter)
        {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, T>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s,
                    selectedItemValueConverter);
            });

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return PlainTextSpinnerItemView<T, T>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s,
                    dropDownItemValueConverter);
            });
        }

        /// <summary>
        /// T must be a reference type. textBlurringExpression produces a bool for each item and is
        /// passed to ColoredTextSpinnerItemView together with the text expression.
        /// </summary>
        public static void SetColoredTextItemView<T>(this ComboBoxAdapter adapter, Expression<Func<T, object>> textObtainingExpression,
            Expression<Func<T, bool>> textBlurringExpression) where T: class
        {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return ColoredTextSpinnerItemView<T, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression,
                    textBlurringExpression);
            });

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) =>
            {
                return ColoredTextSpinnerItemView<T, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression,
                    textBlurringExpression);
            });
        }
    }
}
