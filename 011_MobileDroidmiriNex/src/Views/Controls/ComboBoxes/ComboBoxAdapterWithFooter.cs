/*
 * Extends ComboBoxAdapter with one optional trailing footer row. A footer exists only when
 * FooterTemplateId is non-zero. In that case Count grows by one and the last position is served
 * with FooterDataContext and the footer template. The footer view comes from _footerCreator when
 * one is set, checked before the base adapter's dropdown-item creator.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
  public class ComboBoxAdapterWithFooter : ComboBoxAdapter
  {
    /// <summary>
    /// Used only when the requested template id equals FooterTemplateId; otherwise footer rows take
    /// the base path.
    /// </summary>
    public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _footerCreator;
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger( nameof( ComboBoxAdapterWithFooter ) );
    private int _footerTemplateId;

    public ComboBoxAdapterWithFooter( Context context ) : base( context ) { }

    protected ComboBoxAdapterWithFooter( IntPtr javaReference, JniHandleOwnership transfer ) : base( javaReference, transfer ) { }

    public int FooterTemplateId
    {
      get => _footerTemplateId;
      set
      {
        if ( _footerTemplateId == value )
        {
          return;
        }

        _footerTemplateId = value;
        // Refreshes the list because changing between zero and non-zero adds or removes the footer
        // row and alters Count.
        NotifyDataSetChanged();
      }
    }

    private bool HasFooter => FooterTemplateId != default;

    /// <summary>
    /// With three items and a footer template, Count is 4 and position 3 is the footer.
    /// </summary>
    public override int Count => base.Count + ( HasFooter ? 1 : 0 );

    public INotifyPropertyChanged FooterDataContext { get; set; }

    protected override IMvxListItemView CreateBindableView( object dataContext, ViewGroup parent, int templateId )
    {
      // override default view
      if ( _footerCreator != null &&
           templateId == FooterTemplateId )
      {
        return _footerCreator( BindingContext.LayoutInflaterHolder, dataContext, parent, templateId );
      }

      // default view
      return base.CreateBindableView( dataContext, parent, templateId );
    }

    public ComboBoxAdapterWithFooter SetFooterViewCreator( Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> footerCreator )
    {
      _footerCreator = footerCreator;

      return this;
    }

    public override View GetDropDownView( int position, View convertView, ViewGroup parent )
    {
      // Footer rows are bound with FooterTemplateId, so CreateBindableView below recognises them
      // and uses the footer creator.
      if ( IsFooterPosition( position ) )
      {
        return GetBindableView(
          convertView,
          FooterDataContext,
          parent,
          FooterTemplateId );
      }

      return base.GetDropDownView( position, convertView, parent );
    }

    public override View GetView( int position, View convertView, ViewGroup parent )
    {
      if ( IsFooterPosition( position ) )
      {
        return GetBindableView(
          convertView,
          FooterDataContext,
          parent,
          FooterTemplateId );
      }

      return base.GetView( position, convertView, parent );
    }

    public override object GetRawItem( int position )
    {
      if ( IsFooterPosition( position ) )
      {
        // The footer's raw item is its data context rather than an element of the items source.
        return FooterDataContext;
      }

      return base.GetRawItem( position );
    }

    public bool IsFooterPosition( int position )
    {
      // Count already includes the footer, so Count - 1 is its position, which is one past the
      // last real item.
      return HasFooter && position == Count - 1;
    }

    protected override void SetItemsSource( IEnumerable value )
    {
      _logger.Info( $"Set items source {value}" );
      base.SetItemsSource( value );
    }
  }
}
