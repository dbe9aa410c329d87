/*
 * Shortcuts that configure a BindableSpinnerAdapter's item views by giving SetItemViewCreator a
 * factory lambda for a plain or coloured text item view. Each lambda captures the caller's
 * expressions or converter, so every item view it creates binds with them. The text expression or
 * converter is also passed to SetItemViewCreator itself, alongside the factory.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class BindableSpinnerAdapterExtensions
    {
        public static void SetPlainTextItemView<T, TSourceProperty>(
            this BindableSpinnerAdapter adapter,
            Expression<Func<T, TSourceProperty>> textObtainingExpression)
        {
            adapter.SetItemViewCreator<T, TSourceProperty>(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<T, TSourceProperty>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId, textObtainingExpression),
                textObtainingExpression);
        }

        /// <summary>
        /// Adds a blur expression and a converter from the source property to the displayed string;
        /// T must be a reference type.
        /// </summary>
        public static void SetColoredTextItemView<T, TSourceProperty>(
            this BindableSpinnerAdapter adapter,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            Expression<Func<T, bool>> textBlurringExpression,
            ValueConverter<TSourceProperty, string> converter)
            where T : class 
        {
            adapter.SetItemViewCreator<T, TSourceProperty>(
                (inflater, dataContext, parent, layoutId) => ColoredTextSpinnerItemView<T, TSourceProperty>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression, converter),
                textObtainingExpression);
        }

        /// <summary>
        /// For items that are themselves the displayed value. The identity expression s =&gt; s
        /// makes each item its own text source, the converter turns it into a string, and no
        /// selected-item creator is passed.
        /// </summary>
        public static void SetPlainTextItemView<T>(
            this BindableSpinnerAdapter adapter,
            ValueConverter<T, string> valueConverter)
            where T : notnull
        {
            adapter.SetItemViewCreator(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<T, T>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId, s => s, valueConverter), selectedItemCreator: null,
                valueConverter);
        }
    }
}
