/*
 * Fluent binding helpers that wire chart views to view-model colors and theme. Text color combines
 * a color configuration and a selected enum value through a new SelectedChartItemTintCombiner. The
 * numeric control and date button helpers bind one-way setters to the
 * MainThreadChartColorsViewModel configuration and theme, converting each domain Color to an
 * Android color inside the setter.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings.Target;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.DateAndTime;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Extensions
{
  public static class BindingSetChartExtensions
  {
    /// <summary>
    /// enumValue is the value that counts as selected for this text view; the same set comes back
    /// for chaining.
    /// </summary>
    public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindTextColorForThemeAndIsSelected<TOwningTarget, TSource>(
      this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set,
      TextView target,
      int enumValue,
      Expression<Func<TSource, object>> configurationExpression,
      Expression<Func<TSource, object>> enumExpression)
      where TOwningTarget : class, IMvxBindingContextOwner
    {
      // The factory wraps the view in TextViewTextColorBinding, so the combined Color sets the
      // text color. The configuration expression must come first because the combiner takes
      // configuration, then enum value.
      set.Bind(target).ForTargetBindingFactory((v) => (IMvxTargetBinding)new TextViewTextColorBinding((TextView)v)).Mode(Core.Binding.Bindings.BindingMode.OneWay).ByCombining(new SelectedChartItemTintCombiner(enumValue), configurationExpression, enumExpression);
      return set;
    }

    /// <summary>
    /// Unlike the other helpers this returns void, so it cannot be chained. It works only on
    /// recycler view holder sets whose item exposes MainThreadChartColorsViewModel.
    /// </summary>
    public static void BindMaterialIncrementableNumericControlColors<T>(
      this MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> set,
      MaterialIncrementableNumericControl materialIncrementableNumericControl)
      where T : IMainThreadChartColorsViewModelProvider
    {
      // The half-transparent label color feeds the default hint, the quarter-transparent one feeds
      // the text, and the active hint has its own configuration color.
      set.BindOneWay(materialIncrementableNumericControl, (Action<MaterialIncrementableNumericControl, Color>)((v, value) => v.DefaultHintColor = value.ToAndroidColor()), (Expression<Func<T, Color>>)(vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent));
      set.BindOneWay(materialIncrementableNumericControl, (Action<MaterialIncrementableNumericControl, Color>)((v, value) => v.ActiveHintColor = value.ToAndroidColor()), (Expression<Func<T, Color>>)(vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor));
      set.BindOneWay(materialIncrementableNumericControl, (Action<MaterialIncrementableNumericControl, Color>)((v, value) => v.TextColor = value.ToAndroidColor()), (Expression<Func<T, Color>>)(vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent));
      // Theme is bound separately from the colors and passed straight to SetTheme.
      set.BindOneWay(materialIncrementableNumericControl, (Action<MaterialIncrementableNumericControl, Common.Domain.Application.Themes.Theme>)((v, value) => v.SetTheme(value)), (Expression<Func<T, Common.Domain.Application.Themes.Theme>>)(vm => vm.MainThreadChartColorsViewModel.Theme));
    }

    /// <summary>
    /// Returns the set produced by the last chained BindOneWay call.
    /// </summary>
    public static MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> BindMaterialDateButtonColors<T>(
      this MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> set,
      MaterialDateButton materialDateButton)
      where T : IMainThreadChartColorsViewModelProvider
    {
      // The hint uses the half-transparent label color, as the numeric control's default hint
      // does.
      MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingDescriptionSet1 = set.BindOneWay(materialDateButton, (Action<MaterialDateButton, Color>)((v, value) => v.SetHintTextColor(value.ToAndroidColor())), (Expression<Func<T, Color>>)(vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent));
      MaterialDateButton materialButton = materialDateButton;

      // Main text takes the quarter-transparent color, and the theme picks the border drawable
      // used as the background. For example, Theme.Dark gives
      // IncrementableNumericControlBorderDark.
      set = bindingDescriptionSet1.BindOneWay(materialButton, (Action<MaterialDateButton, Color>)((v, value) => v.SetMainTextColor(value.ToAndroidColor())), (Expression<Func<T, Color>>)(vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_QuarterTransparent)).BindOneWay(materialButton, (Action<MaterialDateButton, Common.Domain.Application.Themes.Theme>)((v, value) => ((View)v).SetBackgroundResource(value == Common.Domain.Application.Themes.Theme.Dark ? Resource.Drawable.IncrementableNumericControlBorderDark : Resource.Drawable.IncrementableNumericControlBorderLight)), (Expression<Func<T, Common.Domain.Application.Themes.Theme>>)(vm => vm.MainThreadChartColorsViewModel.Theme));
      return set;
    }
  }
}
