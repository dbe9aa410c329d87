/*
 * Registers data bindings between Android views (text fields, buttons, images, lists, combo boxes,
 * web and map views) and view-model properties or IMobileCommand commands on a
 * BindingDescriptionSet. Each helper calls set.Bind(target) and picks the target side in one of
 * three ways: a custom target-binding factory, a property expression, or a property-name string.
 * It then chains To or ByCombining, an optional converter, a fallback and a mode, and returns the
 * same set so calls can be chained. Several helpers are built from others, such as BindOneWay and
 * the BindProperty overloads. The validation helpers pair a value binding with Error and
 * ErrorEnabled bindings, reading the error from the view model's Errors entry keyed by the bound
 * property's name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using Com.Airbnb.Lottie;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Combiners;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Helpers;
using Core.Framework.Extension.System;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using Common.Domain.Broker;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Validation;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BindingSetExtensions
    {
        /// <summary>
        /// Connects the command to any View through a ClickAndEnabilityBinding that the factory
        /// builds for that view. No mode or converter is set, so the binding keeps the default
        /// mode. Like every helper here, it returns the set it received so calls can be chained.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnability<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, View target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new ClickAndEnabilityBinding(v)).To(sourceCommand);

            return set;
        }

        /// <summary>
        /// The view's DataContext is typed TControlDataContext, while the selector may return any
        /// subtype TDataContext. A view that expects a base view-model type can therefore be given
        /// a more specific one without a cast.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            IBindable<TControlDataContext> view, System.Linq.Expressions.Expression<Func<TSource, TDataContext>> dataContextSelector)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TDataContext : TControlDataContext
            where TControlDataContext : class, INotifyPropertyChanged
        {
            // This is the only helper that checks its target first: a null view throws before
            // anything is added to the set.
            if (view == null) throw new ArgumentNullException(nameof(view));

            set.Bind(view).For(v => v.DataContext).To(dataContextSelector);

            return set;
        }

        /// <summary>
        /// Maps a source value to the icon resource of a MaterialButton. The converter is optional;
        /// when it is null, the source value reaches MaterialButtonIconResourceBinding without
        /// conversion.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindIconResource<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            MaterialButton target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            var bindingDescription = set.Bind(target).ForTargetBindingFactory(v => new MaterialButtonIconResourceBinding(v)).To(sourceProperty);

            if (converter != null)
            {
                // The description returned by WithConversion replaces the local variable, so the
                // mode below is applied to it.
                bindingDescription = bindingDescription.WithConversion(converter, null);
            }

            // One-way only, so icon changes on the button never travel back to the view model.
            bindingDescription.Mode(BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// Sends image bytes from the source into any ImageView subtype through
        /// ImageViewFromByteArrayBinding. The mode is fixed to one-way.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindImageFromByteArray<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, byte[]>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new ImageViewFromByteArrayBinding(v)).To(sourceProperty).Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// A general setter-based binding. Instead of naming a property, the caller passes a lambda
        /// such as (v, value) =&gt; v.Max = value, which AndroidOneWayActionBinding invokes with
        /// the source value. The target must be an IJavaObject. Other helpers in this class use it
        /// to set Max, Error and ErrorEnabled.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget view,
            Action<TChildTarget, TValue> setter, System.Linq.Expressions.Expression<Func<TSource, TValue>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            set.Bind(view).ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(v, setter)).To(sourceProperty).OneWay();
            return set;
        }

        /// <summary>
        /// Works like BindOneWay, except that the value given to the setter is produced by the
        /// combiner from two source expressions rather than read from one.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWayCombining<TOwningTarget, TSource, TChildTarget, TSourceProperty1, TSourceProperty2, TTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Action<TChildTarget, TTarget> action,
            ValueCombiner<TSourceProperty1, TSourceProperty2, TTarget> combiner,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty1>> sourceExpression1,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty2>> sourceExpression2)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            set.Bind(target)
               .ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TTarget>(v, action))
               .ByCombining(combiner, sourceExpression1, sourceExpression2)
               .WithFallback(default(TTarget))
               .OneWay();

            return set;
        }

        /// <summary>
        /// Binds both the range and the position of a SeekBar. The maximum flows one way through a
        /// setter. The progress flows two ways, so dragging the thumb writes back into the int
        /// source.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            SeekBar target,
            System.Linq.Expressions.Expression<Func<TSource, int>> valueSourceExpression,
            System.Linq.Expressions.Expression<Func<TSource, int>> maxValueSourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // The Max binding is registered before the progress binding. Android clamps progress
            // to the bar's range, so with the default max of 100, a source progress of 250 would
            // show as 100 if it were applied before a max of 500.
            set.BindOneWay(target, (v, value) => { v.Max = value; }, maxValueSourceExpression);
            // Two-way, so a value the user drags to, such as 40, is written into the source
            // property named by valueSourceExpression.
            set.Bind(target).ForTargetBindingFactory(v => new SeekBarProgressTargetBinding(v)).To(valueSourceExpression).TwoWay();

            return set;
        }

        /// <summary>
        /// Generic over the concrete View subtype, so the factory receives the view typed as
        /// TChildTarget. The binding class is SkipQuickClickCommandAndEnabilityBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindClickAndEnabilityIgnoreQuickClick<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new SkipQuickClickCommandAndEnabilityBinding(v)).To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Takes a plain View rather than a generic subtype, and connects the command through
        /// SkipQuickClickCommandBinding. That is a different binding class from the one
        /// BindClickAndEnabilityIgnoreQuickClick uses.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindClickIgnoreQuickClick<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            View target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Like the variant above: quick repeats are dropped, and the view's enabled state
            // follows the command's executability.
            set.Bind(target).ForTargetBindingFactory(v => new SkipQuickClickCommandBinding(v)).To(sourceCommand);
            return set;
        }

        /// <summary>
        /// A click-to-command binding through ClickBinding. The IgnoreQuickClick and SingleClick
        /// helpers each use their own binding classes instead.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, View target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new ClickBinding(v)).To(sourceCommand);

            return set;
        }

        /// <summary>
        /// The long-press variant, built on MvxViewLongClickBinding. No mode is set.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindLongClick<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxViewLongClickBinding(v)).To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Binds a TextInputLayout's text and its validation state in one call. It adds up to three
        /// bindings: the text (optionally converted), ErrorEnabled, and the Error message unless
        /// isErrorMessageHidden is true. TSource must implement IViewModelWithValidation so that
        /// its Errors indexer can be read.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target, System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> textSource, ValueConverter<TSourceProperty, string> converter = null, object converterParameter = null, bool isErrorMessageHidden = false, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The error key comes from the bound expression itself. If GetPropertyName yields
            // "Price" for vm => vm.Price, the error source becomes vm.Errors["Price"]. A converter
            // does not change the key.
            string propertyName = PropertyChangedHelper.GetPropertyName(textSource);
            // The lambda captures propertyName, so the error binding always reads Errors with this
            // one fixed key.
            System.Linq.Expressions.Expression<Func<TSource, string>> errorSource = vm => vm.Errors[propertyName];

            // bindMode goes both to TextInputLayoutTextTwoWayBinding and to the description's
            // Mode, which keeps the two in agreement.
            MvxFluentBindingDescription<TextInputLayout, TSource> bindingDescription = set.Bind(target)
                                                                                          .ForTargetBindingFactory(v => new TextInputLayoutTextTwoWayBinding(v, bindMode))
                                                                                          .Mode(bindMode)
                                                                                          .To(textSource);

            // converterParameter is used only when a converter is given; without a converter it is
            // ignored.
            if (converter != null)
            {
                bindingDescription.WithConversion(converter, converterParameter);
            }

            // ErrorEnabled is bound whatever the value of isErrorMessageHidden. It reads the same
            // Errors entry one way, through NullOrEmptyStringToFalseOtherwiseToTrueConverter, so
            // the target gets a bool rather than the error text.
            set.BindProperty(target, v => v.ErrorEnabled, errorSource, NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, bindMode: BindingMode.OneWay);
            // When isErrorMessageHidden is true, the error text is never pushed to the layout;
            // only ErrorEnabled follows the Errors entry.
            if (!isErrorMessageHidden)
            {
                set.BindProperty(target, v => v.Error, errorSource, BindingMode.OneWay);
            }

            return set;
        }

        /// <summary>
        /// A two-way text binding for a TextInputLayout with no validation attached. TwoWay is
        /// fixed and passed both to the binding and to the description.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextInputLayout<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourcePropertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextInputLayoutTextTwoWayBinding(v, BindingMode.TwoWay)).Mode(BindingMode.TwoWay).To(sourcePropertyExpression);

            return set;
        }

        /// <summary>
        /// The counterpart of BindTextInputLayout for a TextInputEditText. Its
        /// TextInputEditTextTextTwoWayBinding takes no mode argument; the description is still set
        /// to TwoWay.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextInputEditText<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputEditText target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourcePropertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextInputEditTextTextTwoWayBinding(v)).Mode(BindingMode.TwoWay).To(sourcePropertyExpression);

            return set;
        }

        /// <summary>
        /// An overload for SizeEditableBindableSpinner in which the caller supplies the error
        /// source directly instead of deriving it from Errors. TSource must still implement
        /// IViewModelWithValidation.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidation<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            SizeEditableBindableSpinner target, System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> textSource, System.Linq.Expressions.Expression<Func<TSource, string>> errorSource, ValueConverter<TSourceProperty, string> converter = null, object converterParameter = null, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // Resolves to the BindProperty overload that takes an expression and a ValueConverter.
            // With a null converter, no conversion is added and the text binds directly in
            // bindMode.
            set.BindProperty(target, v => v.Text, textSource, converter, converterParameter, bindMode);

            // Resolves to the BindProperty overload without a converter, because a string Error
            // target is bound to a string source. The mode is always one-way.
            set.BindProperty(target, v => v.Error, errorSource, BindingMode.OneWay);

            return set;
        }

        /// <summary>
        /// For view models that keep their error text in a property of their own, so TSource has no
        /// IViewModelWithValidation constraint. The text binds two-way through BindTextInputLayout.
        /// errorExpression is bound twice through BindOneWay: once to set ErrorEnabled and once to
        /// set the message.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextWithValidationInSpecificViewModel<TOwningTarget, TSource>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayout target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceExpression,
            System.Linq.Expressions.Expression<Func<TSource, string>> errorExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            // Chaining works because BindTextInputLayout and BindOneWay both return the same set.
            // ErrorEnabled comes from value.HasChars() inside the setter, not from a converter.
            set.BindTextInputLayout(target, sourceExpression).BindOneWay(target, (v, value) => { v.ErrorEnabled = value.HasChars(); }, errorExpression)
               .BindOneWay(target, (v, value) => { v.Error = value; }, errorExpression);

            return set;
        }

        /// <summary>
        /// The simplest text binding: a string source goes straight into the TextView through
        /// MvxTextViewTextTargetBinding, with no conversion or fallback.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceExpression, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v)).To(sourceExpression).Mode(bindMode);
            return set;
        }

        /// <summary>
        /// A text binding with a required ValueConverter to string. The fallback is passed to
        /// WithFallback even when it is null, unlike the name-based BindProperty, which skips a
        /// null fallback.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceText,
            ValueConverter<TSourceProperty, string> converter, object converterParameter = null, string fallback = null, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v)).To(sourceText).WithConversion(converter, converterParameter)
               .Mode(bindMode).WithFallback(fallback);

            return set;
        }

        /// <summary>
        /// The same shape as the plain string BindText, but it goes through
        /// TextViewTextWithLinksBinding instead of MvxTextViewTextTargetBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextWithLinks<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceText, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextViewTextWithLinksBinding(v)).To(sourceText).Mode(bindMode);
            return set;
        }

        /// <summary>
        /// Targets IsSelected on a SelectableTradeButton subtype by property expression, with no
        /// custom factory. The converter is required and is attached without a parameter, after the
        /// mode.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindIsSelected<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceExpression, ValueConverter<TSourceProperty, bool> converter, BindingMode bindingMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : SelectableTradeButton
        {
            set.Bind(target).For(btn => btn.IsSelected).To(sourceExpression).Mode(bindingMode).WithConversion(converter);

            return set;
        }

        /// <summary>
        /// A text binding whose conversion is a plain Func, wrapped in an ExpressionConverter. A
        /// caller can pass a lambda such as p =&gt; p.ToString("F2") instead of writing a converter
        /// class.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindText<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceText,
            Func<TSourceProperty, TChildTargetProperty> convertExpression,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxTextViewTextTargetBinding(v)).To(sourceText).WithConversion(new ExpressionConverter<TSourceProperty, TChildTargetProperty>(convertExpression))
               .Mode(bindMode);
            return set;
        }

        /// <summary>
        /// Sends a bool to the TextView through TrueToBoldBinding. The mode stays at the default.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTrueToBold<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, bool>> sourceText)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            set.Bind(target).ForTargetBindingFactory(v => new TrueToBoldBinding(v)).To(sourceText);
            return set;
        }

        /// <summary>
        /// Binds the bool to the target property named "Enabled" through the string-based
        /// BindProperty. The name is resolved at run time, so the compiler cannot check it against
        /// the IEnableControl implementation.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindEnability<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, IEnableControl target, System.Linq.Expressions.Expression<Func<TSource, bool>> sourceValue, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, "Enabled", sourceValue, bindMode: bindMode);
        }

        /// <summary>
        /// The source is a UIThreadCollection of hyperlink view models, not a string.
        /// HyperlinkUIThreadCollectionBinding applies it to the TextView.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindHyperlinks<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set, TextView target,
            System.Linq.Expressions.Expression<Func<TSource, UIThreadCollection<IHyperlinkViewModel>>> sourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new HyperlinkUIThreadCollectionBinding(v)).To(sourceExpression);
            return set;
        }

        /// <summary>
        /// A checked-state binding for any CompoundButton subtype. The optional converter maps bool
        /// to bool; for example, an inverting converter would turn a true source into an unchecked
        /// box. The mode is applied after the converter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindChecked<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target, System.Linq.Expressions.Expression<Func<TSource, bool>> sourceProperty, BindingMode bindMode = BindingMode.Default,
            ValueConverter<bool, bool> converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : CompoundButton
        {
            MvxFluentBindingDescription<TChildTarget, TSource> bindingDescription = set.Bind(target).ForTargetBindingFactory(v => new MvxCompoundButtonCheckedTargetBinding2<TChildTarget>(v)).To(sourceProperty);

            if (converter != null)
            {
                bindingDescription.WithConversion(converter);
            }

            bindingDescription.Mode(bindMode);

            return set;
        }

        /// <summary>
        /// Two-way on IsHighlightingRightOption, so a toggle on the switch is written back to the
        /// source. The converter is therefore used in both directions.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTwoSideSwitch<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> isHighlightingRightOptionSource, ValueConverter<TSourceProperty, bool> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TwoSideSwitch
        {
            return set.BindProperty(target, v => v.IsHighlightingRightOption, isHighlightingRightOptionSource, converter, bindMode: BindingMode.TwoWay);
        }

        /// <summary>
        /// Binds a list source to ItemsSource by expression, with no converter and the default
        /// mode.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindItemsSource<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedRecyclerViewBase target,
            System.Linq.Expressions.Expression<Func<TSource, IEnumerable>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, v => v.ItemsSource, source);
        }

        /// <summary>
        /// Requires DecoratedRecyclerView rather than its base type. The command is handed to
        /// ScrolledToBottomBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindScrolledToBottom<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedRecyclerView target, System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new ScrolledToBottomBinding(v)).To(sourceExpression);
            return set;
        }

        /// <summary>
        /// The footer and header contexts are bound by the names "FooterDataContext" and
        /// "HeaderDataContext". A renamed property would show up only at run time, not at compile
        /// time.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindFooterContext<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, INotifyPropertyChanged>> source) where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerViewBase
        {
            return set.BindProperty(target, "FooterDataContext", source);
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindHeaderContext<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, INotifyPropertyChanged>> source) where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerViewBase
        {
            return set.BindProperty(target, "HeaderDataContext", source);
        }

        /// <summary>
        /// Also bound by name, as "ExpandableCollectionAdapter". The source must be an
        /// IExpandableCollectionAdapter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindExpandableItemsSource<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            DecoratedExpandableRecyclerView target,
            System.Linq.Expressions.Expression<Func<TSource, IExpandableCollectionAdapter>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindProperty(target, "ExpandableCollectionAdapter", source);
        }

        /// <summary>
        /// The name-based binding used by the string-keyed helpers in this class. The converter and
        /// fallback are attached only when they are non-null. So a null fallback means no fallback
        /// at all, not a fallback value of null, and converterParameter is ignored when there is no
        /// converter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            string propertyName,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> source,
            IValueConverter converter = null,
            object converterParameter = null,
            object fallback = null,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            // The mode is set before any conversion or fallback is attached.
            MvxFluentBindingDescription<TChildTarget, TSource> bindingDescription = set.Bind(target).For(propertyName).To(source).Mode(bindMode);

            if (converter != null)
            {
                bindingDescription.WithConversion(converter, converterParameter);
            }

            if (fallback != null)
            {
                bindingDescription.WithFallback(fallback);
            }

            return set;
        }

        /// <summary>
        /// Combines two sources into one value for a property named by string. OneWay is fixed and
        /// set before ByCombining, so the combined value never flows back to the sources.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindManyProperties<TOwningTarget, TSource, TChildTarget, TSourceProperty1, TSourceProperty2, TChildTargetProperty>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            string propertyName,
            ValueCombiner<TSourceProperty1, TSourceProperty2, TChildTargetProperty> combiner,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty1>> sourceExpression1,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty2>> sourceExpression2)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(propertyName).Mode(BindingMode.OneWay).ByCombining(combiner, sourceExpression1, sourceExpression2);

            return set;
        }

        /// <summary>
        /// The fallback is typed as the target property and is always attached, so passing
        /// default(TChildTargetProperty) installs a real fallback. The converter is required.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindPropertyWithFallback<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TChildTarget, TChildTargetProperty>> targetExpression, System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceExpression,
            ValueConverter<TSourceProperty, TChildTargetProperty> converter,
            TChildTargetProperty fallbackValue,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(targetExpression).To(sourceExpression).Mode(bindMode).WithConversion(converter).WithFallback(fallbackValue);

            return set;
        }

        /// <summary>
        /// An expression-based BindProperty with an optional ValueConverter; when it is null, the
        /// source value reaches the target without conversion. A literal null must be cast to
        /// ValueConverter, because the Func overload below has the same parameter positions and the
        /// call would otherwise be ambiguous.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TChildTarget, TChildTargetProperty>> propertyExpression,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, TChildTargetProperty> converter,
            object converterParameter = null, BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            MvxFluentBindingDescription<TChildTarget, TSource> bindingDescription = set.Bind(target).For(propertyExpression).To(source).Mode(bindMode);
            if (converter != null)
            {
                bindingDescription.WithConversion(converter, converterParameter);
            }

            return set;
        }

        /// <summary>
        /// Always wraps convertFunc in an ExpressionConverter with a null parameter. Unlike the
        /// ValueConverter overload, it has no null check.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TSourceProperty, TChildTarget, TChildTargetProperty>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TChildTarget, TChildTargetProperty>> propertyExpression,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> source,
            Func<TSourceProperty, TChildTargetProperty> convertFunc,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(propertyExpression).To(source).Mode(bindMode).WithConversion(new ExpressionConverter<TSourceProperty, TChildTargetProperty>(convertFunc), null);
            return set;
        }

        /// <summary>
        /// A binding between two values of the same type with no conversion. The source expression
        /// must already yield the target property's type, such as string to string for Error.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProperty<TOwningTarget, TSource, TChildTarget, TChildTargetProperty>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TChildTarget, TChildTargetProperty>> targetPropertyExpression,
            System.Linq.Expressions.Expression<Func<TSource, TChildTargetProperty>> sourcePropertyExpression,
            BindingMode bindMode = BindingMode.Default)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class
        {
            set.Bind(target).For(targetPropertyExpression).To(sourcePropertyExpression).Mode(bindMode);
            return set;
        }

        /// <summary>
        /// Sends a bool one-way into TextViewIsSelectedFontFamilyBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindIsSelectedFontFamily<TOwningTarget, TSource>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextView target,
            System.Linq.Expressions.Expression<Func<TSource, bool>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v)).To(sourceProperty).OneWay();
            return set;
        }

        /// <summary>
        /// The converter must produce an Android.Graphics.Color (aliased as Color at the top of the
        /// file), which TextViewTextColorBinding applies. The mode stays at the default.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindTextColor<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, Color> converter,
            object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : TextView
        {
            set.Bind(target).ForTargetBindingFactory(v => new TextViewTextColorBinding(v)).To(sourceProperty).WithConversion(converter, converterParameter);
            return set;
        }

        /// <summary>
        /// Two-way with a nullable bool source, so drawer state changes on the view can be written
        /// back. null is a valid source value here.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDrawerLayoutVisibility<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, bool?>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DrawerLayout
        {
            set.Bind(target).ForTargetBindingFactory(v => new DrawerLayoutVisibilityBinding(v)).To(sourceProperty).Mode(BindingMode.TwoWay);
            return set;
        }

        /// <summary>
        /// BindUrl and BindHtmlContent both take a WebView subtype and a string source. BindUrl
        /// goes through UrlBinding, BindHtmlContent through HtmlContentBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindUrl<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : WebView
        {
            set.Bind(target).ForTargetBindingFactory(v => new UrlBinding(v)).To(sourceProperty);
            return set;
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindHtmlContent<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : WebView
        {
            set.Bind(target).ForTargetBindingFactory(v => new HtmlContentBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// Binds a whole IChartProtectionViewModel, not a single value, to
        /// FakeProtectionDetailsView through ProtectionDirtyPriceBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProtectionDirtyPrice<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IChartProtectionViewModel>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : FakeProtectionDetailsView
        {
            set.Bind(target).ForTargetBindingFactory(v => new ProtectionDirtyPriceBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// The target only has to be a class implementing IViewWithBounds, so it need not be a
        /// View. The source is a whole IBoundsViewModel.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindBounds<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IBoundsViewModel>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IViewWithBounds
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewBoundsBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// The index source is nullable, so IndexToScrollBinding can be given null as well as an
        /// index.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindIndexToScroll<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, int?>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : DecoratedRecyclerViewBase
        {
            set.Bind(target).ForTargetBindingFactory(v => new IndexToScrollBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// The converter is required; it turns the source into an int resource id for
        /// BackgroundResourceIdBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindBackgroundResourceId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int> converter,
            object converterParameter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new BackgroundResourceIdBinding(v)).To(sourceProperty).WithConversion(converter, converterParameter);
            return set;
        }

        /// <summary>
        /// No converter is used, because the source already has the Argb type that
        /// BackgroundArgbBinding receives.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindBackgroundToArgb<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, Argb>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new BackgroundArgbBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// Connects the command through SingleClickAndEnabilityBinding, a separate class from the
        /// ClickAndEnability and SkipQuickClick bindings.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindSingleClickAndEnability<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> commandExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new SingleClickAndEnabilityBinding(v)).To(commandExpression);
            return set;
        }

        /// <summary>
        /// Connects the command through DoubleClickBinding. No mode is set.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDoubleClick<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> commandExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new DoubleClickBinding(v)).To(commandExpression);
            return set;
        }

        /// <summary>
        /// The two overloads differ only in the converter's result: int? here, which lets the
        /// converter return null, and int below. Both attach the conversion and then fix the mode
        /// to one-way.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int?> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v)).To(sourceProperty).WithConversion(converter).Mode(BindingMode.OneWay);
            return set;
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindImageResourceFromId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new ImageResourceFromIdBinding(v)).To(sourceProperty).WithConversion(converter).Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// The source is an IBrokerLogo object rather than an id or bytes. It binds one-way through
        /// ImageFromPlatformImageWrapperBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindImageFromPlatformImageWrapper<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IBrokerLogo>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new ImageFromPlatformImageWrapperBinding(v)).To(sourceProperty).Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// The converter yields an int drawable id for MvxImageViewDrawableTargetBinding, one-way.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, int> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v)).To(sourceProperty).WithConversion(converter).Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// The same as the previous overload, but the id comes from a plain Func wrapped in an
        /// ExpressionConverter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDrawableId<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            Func<TSourceProperty, int> convertExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            set.Bind(target).ForTargetBindingFactory(v => new MvxImageViewDrawableTargetBinding(v)).To(sourceProperty).WithConversion(new ExpressionConverter<TSourceProperty, int>(convertExpression))
               .Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// Creates binding between image source color and proper bitmap color
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindImageTintFromColor<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> sourceProperty,
            ValueConverter<TSourceProperty, Color> converter) where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ImageView
        {
            // One-way. The converter turns the source into the Color that
            // ImageTintFromColorBinding receives.
            set.Bind(target).ForTargetBindingFactory(v => new ImageTintFromColorBinding(v)).To(sourceProperty).WithConversion(converter).Mode(BindingMode.OneWay);
            return set;
        }

        /// <summary>
        /// Visibility from a predicate: VisibilityExpressionConverter wraps convertExpression. No
        /// fallback is attached in this overload.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> source, Func<TSourceProperty, bool> convertExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source).WithConversion(new VisibilityExpressionConverter<TSourceProperty>(convertExpression));
            return set;
        }

        /// <summary>
        /// Bool visibility through TrueToVisibleFalseToGoneConverter. fallback is typed object;
        /// when it is null, ViewStates.Gone is used, so a view whose source cannot be resolved is
        /// hidden without keeping its space. Pass ViewStates.Invisible to keep the space.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, bool>> source, object fallback = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source).WithConversion(TrueToVisibleFalseToGoneConverter.Instance).WithFallback(fallback ?? ViewStates.Gone);
            return set;
        }

        /// <summary>
        /// Two sources are combined into one bool, which then goes through the same converter and
        /// the same Gone default as the single-bool overload.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TChildTarget, TSourceProperty1, TSourceProperty2>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            ValueCombiner<TSourceProperty1, TSourceProperty2, bool> combiner,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty1>> source1,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty2>> source2,
            object fallback = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).ByCombining(combiner, source1, source2).WithConversion(TrueToVisibleFalseToGoneConverter.Instance)
               .WithFallback(fallback ?? ViewStates.Gone);
            return set;
        }

        /// <summary>
        /// The caller supplies the converter to ViewStates. The fallback still defaults to
        /// ViewStates.Gone.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> source,
            ValueConverter<TSourceProperty, ViewStates> converter,
            object converterParameter = null,
            object fallback = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source).WithConversion(converter, converterParameter)
               .WithFallback(fallback ?? ViewStates.Gone);
            return set;
        }

        /// <summary>
        /// The command itself is the source; VisibilityFromCommandExecutabilityBinding receives it
        /// with no converter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new VisibilityFromCommandExecutabilityBinding(v)).To(sourceCommand);
            return set;
        }

        /// <summary>
        /// Uses FalseToVisibleTrueToGoneConverter. Unlike the other bool visibility helpers, it
        /// attaches no fallback.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindInvertedVisibility<TOwningTarget, TSource, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, bool>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source).WithConversion(FalseToVisibleTrueToGoneConverter.Instance);
            return set;
        }

        /// <summary>
        /// A setter-based one-way binding through AndroidOneWayActionSetToNullAfterBindingBinding.
        /// TValue must be a reference type, so null is a legal value for the setter.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Action<TChildTarget, TValue> action,
            System.Linq.Expressions.Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
            where TValue : class
        {
            set.Bind(target).ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(v, action)).To(source).OneWay();
            return set;
        }

        /// <summary>
        /// The setter receives a bool tied to the command, through
        /// ActionFromCommandCanExecuteBinding. The mode stays at the default.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWayCanExecute<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            Action<TChildTarget, bool> action,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            set.Bind(target).ForTargetBindingFactory(v => new ActionFromCommandCanExecuteBinding<TChildTarget>(v, action)).To(sourceExpression);
            return set;
        }

        /// <summary>
        /// The items and the selection are bound separately by expression, both at the default
        /// mode.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindComboBox<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            ComboBox target,
            System.Linq.Expressions.Expression<Func<TSource, IEnumerable>> itemsSource,
            System.Linq.Expressions.Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, v => v.ItemsSource, itemsSource);
            set.BindProperty(target, v => v.SelectedItem, selectedItem);

            return set;
        }

        /// <summary>
        /// The items are bound through the nullify-on-dispose setter binding. SelectedItem is
        /// explicitly TwoWay, so a user's choice is written back to the source.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindItemsSourceAndSelectedItem<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputLayoutDropDown target, System.Linq.Expressions.Expression<Func<TSource, IEnumerable>> itemsSource, System.Linq.Expressions.Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindOneWayNullifyOnDispose(target, (v, value) => { v.ItemsSource = value; }, itemsSource);
            set.BindProperty(target, v => v.SelectedItem, selectedItem, bindMode: BindingMode.TwoWay);

            return set;
        }

        /// <summary>
        /// The same two bindings as BindComboBox, for ComboBoxWithMultipleLayouts.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithMultipleLayouts<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            ComboBoxWithMultipleLayouts target,
            System.Linq.Expressions.Expression<Func<TSource, IEnumerable>> itemsSource,
            System.Linq.Expressions.Expression<Func<TSource, object>> selectedItem)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, v => v.ItemsSource, itemsSource);
            set.BindProperty(target, v => v.SelectedItem, selectedItem);

            return set;
        }

        /// <summary>
        /// Every property is bound by name. Enabled is bound only when an enability source is
        /// supplied.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindComboBoxWithFooter<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            ComboBoxWithFooter target, System.Linq.Expressions.Expression<Func<TSource, IEnumerable>> itemsSource,
            System.Linq.Expressions.Expression<Func<TSource, object>> selectedItem,
            System.Linq.Expressions.Expression<Func<TSource, object>> footerContext,
            System.Linq.Expressions.Expression<Func<TSource, object>> footerClick,
            System.Linq.Expressions.Expression<Func<TSource, object>> enability = null
        )
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.BindProperty(target, "ItemsSource", itemsSource)
               .BindProperty(target, "SelectedItem", selectedItem)
               .BindProperty(target, "FooterDataContext", footerContext)
               .BindProperty(target, "FooterClick", footerClick);
            if (enability!=null) {
                set.BindProperty(target, "Enabled", enability);
            }

            return set;
        }

        /// <summary>
        /// The caller passes the Errors key. It is not compared with propertyExpression, so a
        /// mismatched name would read another field's error.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            MaterialIncrementableNumericControl target, string propertyName, System.Linq.Expressions.Expression<Func<TSource, decimal>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // The error is read one-way from vm.Errors[propertyName]. The value binding below
            // keeps the default mode.
            set.Bind(target).For(v => v.Error).To(vm => vm.Errors[propertyName]).OneWay();
            set.Bind(target).For(v => v.Value).To(propertyExpression);

            return set;
        }

        /// <summary>
        /// A more flexible overload in which the error source, step size and converter are all
        /// optional.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            MaterialIncrementableNumericControl target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> valueSource,
            System.Linq.Expressions.Expression<Func<TSource, string>> errorSource = null,
            System.Linq.Expressions.Expression<Func<TSource, decimal>> stepSizeSource = null,
            ValueConverter<TSourceProperty, decimal> converter = null)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            // Without an explicit error source, the key is derived from the value expression, as
            // in BindTextWithValidation.
            if (errorSource is null)
            {
                string valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
                errorSource = vm => vm.Errors[valuePropertyName];
            }

            set.BindProperty(target, v => v.Error, errorSource, BindingMode.OneWay);

            // StepSize is bound only when a source is given; is object is a non-null test.
            if (stepSizeSource is object)
            {
                set.BindProperty(target, v => v.StepSize, stepSizeSource, BindingMode.OneWay);
            }

            // The value binds at the default mode. When converter is null, the ValueConverter
            // overload of BindProperty attaches no conversion.
            set.BindProperty(target, v => v.Value, valueSource, converter);

            return set;
        }

        /// <summary>
        /// A numeric control whose Errors key is derived from the value expression. Two BindOneWay
        /// setters set the error text and ErrorEnabled, and the value binds two-way.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindNumericWithValidation<TOwningTarget, TSource, TSourceProperty>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            MaterialNumericControl target,
            System.Linq.Expressions.Expression<Func<TSource, TSourceProperty>> valueSource)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSource : IViewModelWithValidation
        {
            string valuePropertyName = PropertyChangedHelper.GetPropertyName(valueSource);
            System.Linq.Expressions.Expression<Func<TSource, string>> errorSource = vm => vm.Errors[valuePropertyName];

            // Both setters read the same errorSource. Error gets the text, and ErrorEnabled gets
            // whether the text has characters.
            set.BindOneWay(target, (v, value) => { v.Error = value; }, errorSource);
            set.BindOneWay(target, (v, value) => { v.ErrorEnabled = value.HasChars(); }, errorSource);
            // The cast picks the ValueConverter overload over the Func overload and fixes the
            // target type to decimal?. Because it is null, no conversion is attached.
            set.BindProperty(target, v => v.Value, valueSource, (ValueConverter<TSourceProperty, decimal?>)null, bindMode: BindingMode.TwoWay);

            return set;
        }

        /// <summary>
        /// ProgressBarCanvasView takes a nullable int Value, bound one-way by property expression
        /// with no custom binding class.
        /// </summary>
        public static BindingDescriptionSet<TTarget, TSource> BindProgressBarValue<TTarget, TSource>(this BindingDescriptionSet<TTarget, TSource> bindingSet,
            ProgressBarCanvasView progressBar,
            System.Linq.Expressions.Expression<Func<TSource, int?>> valueSource) where TTarget : class, IMvxBindingContextOwner
        {
            bindingSet.Bind(progressBar).For(v => v.Value).To(valueSource).OneWay();

            return bindingSet;
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindEnabilityFromCommandExecutability<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target, System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            // EnabilityFromCommandExecutabilityBinding receives the command as its source, with no
            // converter and the default mode.
            set.Bind(target).ForTargetBindingFactory(v => new EnabilityFromCommandExecutabilityBinding(v)).To(sourceCommand);
            return set;
        }

        /// <summary>
        /// useDarkPostfixForFileName is given to LottieAnimationBinding when the binding is
        /// created. The source is a string.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindAnimation<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, string>> sourceProperty, bool useDarkPostfixForFileName = false)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : LottieAnimationView
        {
            set.Bind(target).ForTargetBindingFactory(v => new LottieAnimationBinding(v, useDarkPostfixForFileName)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// SeekBar derives from ProgressBar, so a call with one int expression resolves here, with
        /// no max binding and the default mode. A call with two expressions resolves to the SeekBar
        /// overload.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindProgressBarValue<TOwningTarget, TSource, TChildTarget>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TChildTarget target,
            System.Linq.Expressions.Expression<Func<TSource, int>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : ProgressBar
        {
            set.Bind(target).ForTargetBindingFactory(v => new ProgressBarValueBinding(v)).To(sourceProperty);
            return set;
        }

        /// <summary>
        /// A MapCoordinate source is given to GoogleMapBinding for a MapView.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindCoordinate<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            MapView target, System.Linq.Expressions.Expression<Func<TSource, MapCoordinate>> coordinateSource) where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(v => new GoogleMapBinding(v)).To(coordinateSource);

            return set;
        }

        /// <summary>
        /// Binds the command one-way into TextInputEditTextActionBinding.
        /// </summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindActionCommand<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            TextInputEditText target,
            System.Linq.Expressions.Expression<Func<TSource, IMobileCommand>> propertyExpression)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).ForTargetBindingFactory(t => new TextInputEditTextActionBinding(t)).To(propertyExpression).OneWay();
            return set;
        }
    }
}
