/*
 * A ComboBox variant whose popup ends with a footer row; it builds a ComboBoxAdapterWithFooter for
 * the base constructor and sets the footer template from the footerTemplate XML attribute.
 * Clicking the footer raises FooterClick, and any popup item click then closes the popup.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
  [Register( "mirinex.ComboBoxWithFooter" )]
  public class ComboBoxWithFooter : ComboBox

  {
    public ComboBoxWithFooter( Context context, IAttributeSet attrs ) :
      base( context, attrs, new ComboBoxAdapterWithFooter( context ) )
    {
      using ( AndroidContextExtensions.DisposableTypedArray styledAttrs =
        context.ObtainUnsortedStyledAttributes(
          attrs,
          new[] { Resource.Attribute.footerTemplate } ) )
      {
        // Runs after the base constructor has attached the adapter to the popup; the setter's
        // data-set notification makes the new row count visible.
        Adapter.FooterTemplateId = styledAttrs.GetResourceId( 0, 0 );
      }
    }

    protected ComboBoxWithFooter( IntPtr javaReference, JniHandleOwnership transfer ) : base( javaReference, transfer ) { }

    /// <summary>
    /// The cast holds for instances built by the inflating constructor, which always passes this
    /// adapter type.
    /// </summary>
    public new ComboBoxAdapterWithFooter Adapter => (ComboBoxAdapterWithFooter)base.Adapter;

    [SetToNullAfterBinding]
    public INotifyPropertyChanged FooterDataContext
    {
      get => Adapter.FooterDataContext;
      set => Adapter.FooterDataContext = value;
    }

    protected override void OnAttachedToWindow()
    {
      base.OnAttachedToWindow();
      // Subscribed after the base attach, and removed before the base detach, so the handler is
      // never left on the popup.
      ListPopupWindow.ItemClick += OnPopupItemClick;
    }

    protected override void OnDetachedFromWindow()
    {
      ListPopupWindow.ItemClick -= OnPopupItemClick;
      base.OnDetachedFromWindow();
    }

    public event EventHandler FooterClick;

    private void OnPopupItemClick( object sender, AdapterView.ItemClickEventArgs e )
    {
      if ( Adapter.IsFooterPosition( e.Position ) )
      {
        FooterClick?.Invoke( this, EventArgs.Empty );
      }

      // Runs for footer and item clicks alike, so the popup closes even when the footer handler
      // does nothing.
      ClosePopupIfShown();
    }
  }
}
