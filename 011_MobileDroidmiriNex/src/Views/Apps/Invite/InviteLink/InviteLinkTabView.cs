/*
 * Shows an invite link tab with the link text, a share button, the selected product's name and
 * type, and a QR code image of the link. A one-way binding pushes the view model's QR link into
 * the write-only LinkToShare property. That property regenerates the bitmap only when the value
 * changes, and clears the image when the value is null or empty. Product title, type and arrow all
 * run the same product-selection command. While loading, a progress bar is shown and the title and
 * arrow are hidden.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Core.Framework.Extension.Application;
using JetBrains.Annotations;
using Java.Nio;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Extensions;
using Mobile.Infrastructure.Services.QrCode;
using Mobile.LocalizedStrings;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
  public class InviteLinkTabView : TabFragment<InviteLinkTabViewModel>
  {
    /// <summary>
    /// Last value applied, used to skip regenerating the QR image for an unchanged link.
    /// </summary>
    private string _linkToShare;

    protected override int LayoutId => Resource.Layout.apps_invite_InviteLink_InviteLinkTabView;

    [UsedImplicitly]
    public string LinkToShare
    {
      set
      {
        // A repeated value, including a repeated null, returns before the image view is touched.
        if (_linkToShare == value)
          return;
        // Stored before the image view lookup, so if the view is not found the value is still
        // recorded and a later identical value will not redraw.
        _linkToShare = value;
        if (string.IsNullOrEmpty(value))
        {
          QrCodeImageView?.SetImageBitmap(null);
        }
        else
        {
          Bitmap bitmap = GenerateQrCodeImage(value);
          QrCodeImageView?.SetImageBitmap(bitmap);
        }
      }
    }
    
    /// <summary>
    /// Builds a square bitmap 200 units wide after ToPixels conversion. The generator's raw bytes
    /// are copied straight into an ARGB_8888 bitmap, which needs four bytes per pixel. For example,
    /// if ToPixels gives 400, the byte array must hold 400 × 400 × 4 = 640,000 bytes.
    /// </summary>
    private static Bitmap GenerateQrCodeImage(string data)
    {
      int width = (int) 200.ToPixels();
      int height = (int) 200.ToPixels();
      byte[] bytes = Resolver.Instance.Resolve<IQrCodeGenerator>().Generate(data, width, height);
      Bitmap bmp = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
      bmp.CopyPixelsFromBuffer(ByteBuffer.Wrap(bytes));
      return bmp;
    }

    protected override void Localize(View view)
    {
      base.Localize(view);
      // Button text comes from the localized string table rather than the layout.
      ShareButton?.SetText(MobileStrings.Share, null);
    }

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<InviteLinkTabViewModel>, InviteLinkTabViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);
      // Feeds the QR link into the LinkToShare setter, which decides whether a new image is
      // needed.
      bindingSet
        .BindOneWay(this, (v, s) => v.LinkToShare = s, vm => vm.LinkForQrCode);

      bindingSet
        .BindText(ProductTitleTextView, vm => vm.ProductName);
      
      bindingSet
        .BindText(ProductTypeTextView, vm => vm.ProductType);
      
      // The type line is hidden through the converter when the product type string is empty.
      bindingSet
        .BindVisibility(ProductTypeTextView, vm => vm.ProductType, StringEmptyToInvisibleConverter.Instance);

      bindingSet
        .BindText(LinkTextView, vm => vm.Link);
      
      bindingSet
        .BindClick(ShareButton, vm => vm.ShareCommand);
      
      // Title, type and arrow are three tap targets for the same product-selection command.
      bindingSet
        .BindClick(ProductTitleTextView, vm => vm.SelectProductCommand);
      
      bindingSet
        .BindClick(ProductTypeTextView, vm => vm.SelectProductCommand);
      
      bindingSet
        .BindClick(SelectProductArrow, vm => vm.SelectProductCommand);
      
      bindingSet
        .BindVisibility(ProductProgressBar, vm => vm.IsLoading);
      
      // Inverted so the title and arrow disappear while the progress bar is shown.
      bindingSet
        .BindInvertedVisibility(ProductTitleTextView, vm => vm.IsLoading);
      
      bindingSet
        .BindInvertedVisibility(SelectProductArrow, vm => vm.IsLoading);
    }
    
    private ImageView QrCodeImageView => FindViewById<ImageView>(Resource.Id.inviteLinkTab_qrCodeImageView);

    private TextView ProductTitleTextView => FindViewById<TextView>(Resource.Id.inviteLinkTab_productTitleTextView);

    private TextView ProductTypeTextView => FindViewById<TextView>(Resource.Id.inviteLinkTab_productTypeTextView);

    private ImageView SelectProductArrow => FindViewById<ImageView>(Resource.Id.inviteLinkTab_selectProductArrowImageView);
    
    private TextView LinkTextView => FindViewById<TextView>(Resource.Id.inviteLinkTab_linkTextView);
    
    private Button ShareButton => FindViewById<Button>(Resource.Id.inviteLinkTab_shareButton);
    
    private SmallProgressBar ProductProgressBar => FindViewById<SmallProgressBar>(Resource.Id.inviteLinkTab_progressBar);
  }
}
