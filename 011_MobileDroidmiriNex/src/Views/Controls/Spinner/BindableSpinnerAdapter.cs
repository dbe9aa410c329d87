/*
 * A bindable spinner adapter that builds item views through creator delegates and turns items into
 * display text. One or two creators can be installed: one for drop-down rows and one for the
 * closed spinner's selected item. A text getter or value converter can also be installed.
 * GetItemText and GetItemIndex share one text rule, so looking up a string gives back the position
 * whose text it matches. Each data-set notification asserts that it runs on the UI thread. Owner
 * has to be set before any views are fetched.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Views;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
  public class BindableSpinnerAdapter : MvxAdapter
  {
    private readonly int _arrowWidthPixels;
    private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>? _dropDownItemCreator;
    private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>? _selectedItemCreator;
    private IValueConverter? _selectedItemValueConverter;
    private Func<object, object?>? _textGetter;

    public BindableSpinnerAdapter(Context context)
      : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
    {
      // GetDimension returns float pixels; the cast truncates, so 24.75 becomes 24.
      _arrowWidthPixels = (int)context.Resources.GetDimension(2131099739);
    }

    /// <summary>
    /// Read in GetBindableView for every view it returns, so it must be assigned before the adapter
    /// serves views.
    /// </summary>
    public View Owner { get; set; } = null!;

    public string GetItemText(int position)
    {
      var rawItem = GetRawItem(position);

      return GetStringValue(rawItem);
    }

    /// <summary>
    /// Text comes from the first source that gives a non-null value: the text getter, then the
    /// selected item converter, then the item itself. For example, if the getter maps an item to
    /// "EUR", the result is "EUR" and the converter is never asked.
    /// </summary>
    private string GetStringValue(object item)
    {
      var itemValueObject = _textGetter?.Invoke(item);
      itemValueObject ??= _selectedItemValueConverter?.Convert(item, null) ?? item;

      return itemValueObject.ToString();
    }

    public int GetItemIndex(string value)
    {
      if (ItemsSource == null)
        return -1;

      // Every item in ItemsSource is mapped through the same text rule as GetItemText, so the
      // index found matches the text that is shown. Without an ItemsSource the result is -1.
      return ItemsSource.OfType<object>().Select(GetStringValue).IndexOf(value);
    }

    public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
    {
      ThreadAssert.IsUI();
      
      base.NotifyDataSetChanged(e);
    }

    public override void NotifyDataSetChanged()
    {
      ThreadAssert.IsUI();
      
      base.NotifyDataSetChanged();
    }

    protected override void RealNotifyDataSetChanged()
    {
      ThreadAssert.IsUI();

      base.RealNotifyDataSetChanged();
    }

    public override void NotifyDataSetInvalidated()
    {
      ThreadAssert.IsUI();
      
      base.NotifyDataSetInvalidated();
    }

    protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup? parent, int templateId)
    {
      // The closed spinner's view widens its end padding by _arrowWidthPixels. For example, an end
      // padding of 16 with an arrow width of 24 becomes 40. Drop-down rows keep their own padding.
      if (templateId == ItemTemplateId && _selectedItemCreator != null)
      {
        var selectedItemView = _selectedItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        selectedItemView.Content.SetPaddingRelative(selectedItemView.Content.PaddingStart, selectedItemView.Content.PaddingTop, selectedItemView.Content.PaddingEnd + _arrowWidthPixels, selectedItemView.Content.PaddingBottom);
        return selectedItemView;
      }

      if (templateId == DropDownItemTemplateId && _dropDownItemCreator != null)
        return _dropDownItemCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);

      // Reached when no creator matches the template id, so that template falls back to the base
      // adapter's view.
      return base.CreateBindableView(dataContext, parent, templateId);
    }

    protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
    {
      var bindableView = base.GetBindableView(convertView, dataContext, parent, templateId);
      // Every returned view copies the owner's Enabled state, so a disabled spinner shows disabled
      // rows.
      bindableView.Enabled = Owner.Enabled;
      return bindableView;
    }

    public void SetItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> dropDownCreator,
      Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>? selectedItemCreator = null,
      IValueConverter? selectedItemValueConverter = null)
    {
      _dropDownItemCreator = dropDownCreator;
      // Without a separate creator, the closed spinner uses the drop-down creator too. The
      // converter is replaced each call, so omitting it clears any earlier one.
      _selectedItemCreator = selectedItemCreator ?? dropDownCreator;
      _selectedItemValueConverter = selectedItemValueConverter;
    }

    public void SetItemViewCreator<T, TSourceProperty>(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, PlainTextSpinnerItemView<T, TSourceProperty>> dropDownCreator, Expression<Func<T, TSourceProperty>> textObtainingExpression)
    {
      SetItemViewCreator(dropDownCreator);

      // The expression is compiled once here, not per item. The getter casts each item to T, so
      // items of another type throw InvalidCastException.
      var textObtainingFunc = textObtainingExpression.Compile();
      _textGetter = obj => textObtainingFunc((T)obj);
    }
    
    public void SetItemViewCreator<T, TSourceProperty>(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, ColoredTextSpinnerItemView<T, TSourceProperty>> dropDownCreator, Expression<Func<T, TSourceProperty>> textObtainingExpression) where T : class
    {
      SetItemViewCreator(dropDownCreator);

      var textObtainingFunc = textObtainingExpression.Compile();
      _textGetter = obj => textObtainingFunc((T)obj);
    }

    /// <summary>The dark theme's item view, for the closed spinner and the drop-down alike; the item text stays as set before.</summary>
    public void SetItemViewCreatorForDarkTheme(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> creator)
    {
      // Also clears the selected item value converter, because the one-argument overload passes it
      // as null.
      SetItemViewCreator(creator);
    }
  }
}
