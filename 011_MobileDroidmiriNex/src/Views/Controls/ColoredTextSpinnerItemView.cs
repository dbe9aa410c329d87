/*
 * List item view for a spinner that binds the text of its TextView content to a selector
 * expression over the item, with an optional converter to string. It can also bind the text color
 * to a bool expression over the item. Views are only created through CreateAndInitialize, which
 * constructs the view and calls Initialize before returning it.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class ColoredTextSpinnerItemView<T, TSourceProperty> : BaseListItemView<ColoredTextSpinnerItemView<T, TSourceProperty>, T>
	{
		private readonly ValueConverter<TSourceProperty, string> _converter;

		private readonly System.Linq.Expressions.Expression<Func<T, bool>>? _textBlurringExpression;

		private readonly System.Linq.Expressions.Expression<Func<T, TSourceProperty>> _textObtainingExpression;

		/// <summary>
		/// The expressions and the converter are stored here, before the factory calls Initialize,
		/// so they are already set when Initialize runs.
		/// </summary>
		private ColoredTextSpinnerItemView(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId, System.Linq.Expressions.Expression<Func<T, TSourceProperty>> textObtainingExpression, System.Linq.Expressions.Expression<Func<T, bool>>? textBlurringExpression, ValueConverter<TSourceProperty, string>? converter = null)
			: base(inflaterHolder, dataContext, parent, templateId)
		{
			_textObtainingExpression = textObtainingExpression;
			_textBlurringExpression = textBlurringExpression;
			_converter = converter;
		}

		public static ColoredTextSpinnerItemView<T, TSourceProperty> CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId, System.Linq.Expressions.Expression<Func<T, TSourceProperty>> textObtainingExpression, System.Linq.Expressions.Expression<Func<T, bool>>? textBlurringExpression, ValueConverter<TSourceProperty, string>? converter = null)
		{
			ColoredTextSpinnerItemView<T, TSourceProperty> result = new ColoredTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, textBlurringExpression, converter);
			result.Initialize();
			return result;
		}

		protected override void CreateBindings(BindingDescriptionSet<ColoredTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
		{
			base.CreateBindings(bindingSet);
			TextView textView = Content as TextView;
			// _converter may be null, since the factory's converter parameter defaults to null.
			bindingSet.BindText(textView, _textObtainingExpression, _converter);
			// The color binding is added only when a bool expression was supplied.
			if (_textBlurringExpression != null)
			{
				// The bool result chooses between the two fixed values given to
				// BoolToIntConverterValues, and BoolToMaterialColorConverter resolves the chosen
				// value to a color through the text view.
				bindingSet.BindTextColor(textView, _textBlurringExpression, new BoolToMaterialColorConverter(textView), new BoolToIntConverterValues(2130903317, 2130903315));
			}
		}
	}
}
