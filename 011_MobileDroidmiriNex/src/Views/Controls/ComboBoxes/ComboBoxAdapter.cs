/*
 * Supplies the popup list's rows by binding each item to a template inflated from the context's
 * LayoutInflater. Optional creator delegates can replace the default dropdown row and provide the
 * separate view shown as the current selection. When a custom row's content is clicked, its
 * position in the hosting ListView is raised through ItemIndexClicked, which ComboBox uses to set
 * its selection. Every data-change notification asserts that it runs on the UI thread before
 * passing on to the base adapter.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
  public class ComboBoxAdapter : MvxAdapter
  {
    [NotNull] private static readonly ILogger _logger = LoggerFactory.GetClassLogger( "ComboBoxAdapter" );

    /// <summary>
    /// When null, dropdown rows use the base adapter's default bound view.
    /// </summary>
    [CanBeNull]
    private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropdownItemViewCreator;
    /// <summary>
    /// When null, CreateSelectedItemView returns null.
    /// </summary>
    [CanBeNull]
    private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemViewCreator;
    public ComboBoxAdapter( Context context ) :
      base( context, new MvxAndroidBindingContext( new MvxSimpleLayoutInflaterHolder( LayoutInflater.From( context ) ), null ) )
    {
      _logger.Info( "ComboBoxAdapter ctor 1" );
    }

    protected ComboBoxAdapter( IntPtr javaReference, JniHandleOwnership transfer ) : base( javaReference, transfer )
    {
      _logger.Info( "ComboBoxAdapter ctor 2" );
    }

    [CanBeNull]
    public event Action<int> ItemIndexClicked;

    public override void NotifyDataSetChanged( NotifyCollectionChangedEventArgs e )
    {
      // The same UI-thread check guards each notification path, so a collection change raised from
      // a worker thread trips the assert before it reaches the list.
      ThreadAssert.IsUI();
      base.NotifyDataSetChanged( e );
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

    private void InstanceLog( string message )
    {
      _logger.Info( $"{GetHashCode()} {message}" );
    }

    protected override IMvxListItemView CreateBindableView( object dataContext, ViewGroup parent, int templateId )
    {
      InstanceLog( $"{nameof( CreateBindableView )}, templateId: {templateId}" );
      // The custom creator is used only for the item template read from XML. Any other template
      // id, such as a footer, falls through to the base view.
      if ( templateId != ItemTemplateId || _dropdownItemViewCreator == null )
      {
        // default view
        return base.CreateBindableView( dataContext, parent, templateId );
      }

      // override default view
      var instance = _dropdownItemViewCreator( BindingContext.LayoutInflaterHolder, dataContext, parent, templateId );
      // The click handler is attached only to views built by the custom creator; rows from the
      // base view do not raise ItemIndexClicked.
      instance.Content.Click += new EventHandler( ItemOnClick ).AsWeak();
      return instance;
    }

    [CanBeNull]
    public BaseListItemView CreateSelectedItemView( [CanBeNull] object dataContext, [NotNull] ViewGroup parent, int templateId )
    {
      return _selectedItemViewCreator?.Invoke( BindingContext.LayoutInflaterHolder, dataContext, parent, templateId );
    }

    [NotNull]
    public ComboBoxAdapter SetDropdownItemViewCreator( [CanBeNull] Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemCreator )
    {
      _dropdownItemViewCreator = itemCreator;

      return this;
    }

    public void SetSelectedItemViewCreator( [CanBeNull] Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator )
    {
      _selectedItemViewCreator = selectedItemCreator;
    }

    private void ItemOnClick( object sender, EventArgs e )
    {
      InstanceLog( $"{nameof( ItemOnClick )}" );
      var view = (View)sender;
      // The position lookup only works when the clicked content's direct parent is the ListView;
      // any other parent drops the click.
      if ( view.Parent is not ListView listView )
      {
        return;
      }

      int position = listView.GetPositionForView( view );
      ItemIndexClicked.Raise( position );
    }

    protected override void Dispose( bool disposing )
    {
      _logger.Info( disposing ? "Disposing" : "Finalizing" );
      base.Dispose( disposing );
    }
  }
}
