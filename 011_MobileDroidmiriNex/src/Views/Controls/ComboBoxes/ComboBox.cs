/*
 * Implements a drop-down selection control: a bound selected-item view plus an arrow, with a modal
 * ListPopupWindow listing the adapter's items. The constructor reads the XML attributes first,
 * because they pick the inflated layout and size the popup; only then are the popup built and the
 * adapter attached. Clicking the control opens the popup and highlights the current selection. A
 * click on a list item reaches the control through the adapter's ItemIndexClicked event, which
 * sets SelectedItem and closes the popup. The popup is also closed when the application state
 * reports Deactivated and when the view is detached from its window.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.Attributes;
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using Common.Domain.Application;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
  [Register( "mirinex.ComboBox" )]
  public class ComboBox : ConstraintLayout, IEnableControl
  {
    /// <summary>
    /// Ratios used only by SetupFullScreenDialog, applied to the whole display size in pixels.
    /// </summary>
    private const double HorizontalOffsetCoefficient = 0.065;
    private const double VerticalOffsetCoefficient = 0.5;
    private const double FullscreenPaddingCoefficient = 0.15;
    [NotNull] private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ComboBox");
    /// <summary>
    /// Resolved in the inflating constructor; its Deactivated event closes the popup so it does not
    /// outlive the foreground state.
    /// </summary>
    [NotNull] private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
    #region Fields

    private GravityFlags _arrowImageViewGravity;
    /// <summary>
    /// Null when the XML attribute is absent, in which case the popup keeps its own default offset;
    /// the same holds for _dropDownWidth.
    /// </summary>
    private float? _dropDownHorizontalOffset;
    private float? _dropDownWidth;
    private bool _isUnderlined;
    private bool _occupyAllWidthSpaceWithSpacer;
    private object _selectedItem;
    private int _selectedTemplateId;
    private BaseListItemView _selectedView;
    private bool _useFullScreenDialog;

    #endregion

    /// <summary>
    /// Created in SetupPopup and left protected so subclasses can hook its events, as
    /// ComboBoxWithFooter does with ItemClick.
    /// </summary>
    protected ListPopupWindow ListPopupWindow;
    public ComboBox( Context context, IAttributeSet attrs ) :
      this( context, attrs, new ComboBoxAdapter( context ) )
    {
      _logger.Info( "ComboBox ctor1" );
    }

    /// <summary>
    /// The order of steps matters. ProcessAttributes must run before inflation, since the spacer
    /// flag chooses the layout. SetupBottomLine must run after inflation, since it looks up a child
    /// view. SetAdapter can only run once SetupPopup has created the window.
    /// </summary>
    protected ComboBox( Context context, IAttributeSet attrs, [NotNull] ComboBoxAdapter adapter ) :
      base( context, attrs )
    {
      _logger.Info( "ComboBox ctor2 started" );
      Adapter = adapter;
      Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
      ProcessAttributes( context, attrs );
      int layoutId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.ComboBoxWithSpacer : Resource.Layout.ComboBox;
      LayoutInflater.From( Context ).NotNull().Inflate( layoutId, this, true );
      SetupPopup( context, attrs );
      SetupBottomLine();
      ListPopupWindow.SetAdapter( Adapter );
      _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
      _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
      _logger.Info( "ComboBox ctor2 finished" );
    }

    /// <summary>
    /// Runtime handle constructor; it does none of the attribute, layout, popup or service setup
    /// that the other constructors do.
    /// </summary>
    protected ComboBox( IntPtr javaReference, JniHandleOwnership transfer ) : base( javaReference, transfer )
    {
      _logger.Info( "ComboBox ctor3" );
    }

    public ComboBoxAdapter Adapter { get; }

    [UsedImplicitly]
    [SetToNullAfterBinding]
    public object SelectedItem
    {
      get => _selectedItem;
      set
      {
        // On object this is a reference comparison, so assigning the same instance again neither
        // rebuilds the view nor raises SelectedItemChanged.
        if ( _selectedItem == value )
        {
          return;
        }
        InstanceLog( $"Set SelectedItem to {value.ToStringOrNullValue()}" );
        _selectedItem = value;
        // For a null value no new view is built, so any previous selected view stays in place with
        // its DataContext set to null.
        CreateSelectedViewIfNeeded();
        if ( _selectedView != null )
        {
          _selectedView.DataContext = _selectedItem;
        }
        SelectedItemChanged?.Raise();
      }
    }

    [UsedImplicitly]
    [SetToNullAfterBinding]
    public IEnumerable ItemsSource
    {
      get => Adapter.ItemsSource;
      set
      {
        InstanceLog( $"Set ItemsSource to {value.ToStringOrNullValue()}" );
        Adapter.ItemsSource = value;
      }
    }

    /// <summary>
    /// Each access performs a fresh FindViewById, so these return null until the layout has been
    /// inflated in the constructor.
    /// </summary>
    private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>( Resource.Id.ComboBox_selectedItemContainer );
    private ImageView ArrowImageView => FindViewById<ImageView>( Resource.Id.ComboBox_arrowImageView );
    private View BottomLine => FindViewById<View>( Resource.Id.ComboBox_bottomLine );

    private void SetupBottomLine()
    {
      BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
    }

    private void OnApplicationStateDeactivated()
    {
      ClosePopupIfShown();
    }

    [UsedImplicitly]
    public event EventHandler SelectedItemChanged;

    private void SetupDropDownArrow()
    {
      ArrowImageView.UpdateGravity( _arrowImageViewGravity );
    }

    private void SetupPopup( Context context, IAttributeSet attrs )
    {
      ListPopupWindow = new ListPopupWindow(
        Context,
        attrs,
        Resource.Attribute.popupMenuStyle )
      {
        AnchorView = this,
        Modal = true,
        PromptPosition = ListPopupWindow.PromptPositionAbove
      };

      // The dimensions are floats in pixels from ProcessAttributes, truncated toward zero here.
      if ( _dropDownWidth.HasValue )
      {
        ListPopupWindow.Width = (int)_dropDownWidth.Value;
      }

      if ( _dropDownHorizontalOffset.HasValue )
      {
        ListPopupWindow.HorizontalOffset = (int)_dropDownHorizontalOffset.Value;
      }

      ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

      // Runs last, so full-screen sizing overwrites any width and horizontal offset set above.
      if ( _useFullScreenDialog )
      {
        SetupFullScreenDialog();
      }
    }

    /// <summary>
    /// For a 1080x2000 display this gives width 918, height 1700, vertical offset -1000 and
    /// horizontal offset -70. The negative offsets pull the popup up and left from its anchor.
    /// </summary>
    private void SetupFullScreenDialog()
    {
      var displayHeight = Resources.System.DisplayMetrics.HeightPixels;
      var displayWidth = Resources.System.DisplayMetrics.WidthPixels;
      ListPopupWindow.Width = (int)(displayWidth * (1d - FullscreenPaddingCoefficient));
      ListPopupWindow.Height = (int)(displayHeight * (1d - FullscreenPaddingCoefficient));
      ListPopupWindow.VerticalOffset = (int)((0 - displayHeight) * VerticalOffsetCoefficient);
      ListPopupWindow.HorizontalOffset = (int)((0 - displayWidth) * HorizontalOffsetCoefficient);
    }

    private void ProcessAttributes( Context context, IAttributeSet attrs )
    {
      // Each index read below is the position of its attribute in this array; for example, 5 is
      // isUnderlined and 7 is useFullScreenDialog. A missing resource id reads as 0, and a missing
      // boolean reads as false.
      using ( AndroidContextExtensions.DisposableTypedArray styledAttrs =
        context.ObtainUnsortedStyledAttributes(
          attrs,
          new[]
          {
            Resource.Attribute.tvmItemTemplate,
            Resource.Attribute.selectedTemplate,
            Resource.Attribute.arrowImageViewGravity,
            Resource.Attribute.dropDownHorizontalOffset,
            Resource.Attribute.dropDownWidth,
            Resource.Attribute.isUnderlined,
            Resource.Attribute.occupyAllWidthSpaceWithSpacer,
            Resource.Attribute.useFullScreenDialog
          } ) )
      {
        Adapter.ItemTemplateId = styledAttrs.GetResourceId( 0, 0 );
        _selectedTemplateId = styledAttrs.GetResourceId( 1, 0 );
        _arrowImageViewGravity = GravityFlagsParser.Parse( styledAttrs.GetString( 2 ) );
        _isUnderlined = styledAttrs.GetBoolean( 5, false );
        _dropDownWidth = styledAttrs.GetNullableFloatDimension( 4 );
        _dropDownHorizontalOffset = styledAttrs.GetNullableFloatDimension( 3 );
        _useFullScreenDialog = styledAttrs.GetBoolean( 7, false );
        _occupyAllWidthSpaceWithSpacer = styledAttrs.GetBoolean( 6, false );
      }
    }

    private void ListPopupWindowOnDismiss( object sender, EventArgs e )
    {
      InstanceLog( $"{nameof( ListPopupWindowOnDismiss )}" );
      // The handler removes itself, so only the first dismissal of this popup instance reaches it.
      ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
    }

    private void InstanceLog( string message )
    {
      // The hash code prefix separates the log lines of several combo boxes that are alive at
      // once.
      _logger.Info( $"{GetHashCode()} {message}" );
    }

    private void AdapterOnItemIndexClicked( int itemIndex )
    {
      InstanceLog( $"item clicked, index: {itemIndex}" );
      SetSelectedItem( itemIndex );
      ClosePopupIfShown();
    }

    private void SetSelectedItem( int position )
    {
      // ElementAtOrDefault yields null both for an index outside the items and for a null element;
      // either way the current selection is kept.
      var selectedItem = ItemsSource.OfType<object>().ElementAtOrDefault( position );
      if ( selectedItem == null )
      {
        _logger.Error( "selectedItem was not found" );
        return;
      }

      SelectedItem = selectedItem;
    }

    protected void ClosePopupIfShown()
    {
      InstanceLog( nameof( ClosePopupIfShown ) );
      if ( !ListPopupWindow.IsShowing )
      {
        return;
      }
      InstanceLog( "Popup is shown, dismissing" );
      ListPopupWindow.Dismiss();
    }

    private void OnClick( object sender, EventArgs e )
    {
      // Ignores clicks while disabled and while the popup is already open, so Show is not called
      // twice.
      if ( !Enabled || ListPopupWindow.IsShowing )
      {
        return;
      }

      InstanceLog( $"{nameof( OnClick )} started" );
      // Set before Show so the popup opens without requesting the soft keyboard.
      ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
      _logger.Info( "ShowPopup" );
      ListPopupWindow.Show();
      // The ListView exists only once the popup has been shown, which is why this follows Show.
      ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
      int selectedPosition = ItemsSource.IndexOf( SelectedItem );
      InstanceLog( $"{nameof( selectedPosition )} = {selectedPosition}, {nameof( SelectedItem )} = {SelectedItem.ToStringOrNullValue()}" );
      // A negative index means the current SelectedItem is not in ItemsSource, so no row is
      // highlighted.
      if ( selectedPosition >= 0 )
      {
        ListPopupWindow.SetSelection( selectedPosition );
      }
      InstanceLog( $"{nameof( OnClick )} finished" );
    }

    protected override void OnAttachedToWindow()
    {
      InstanceLog( $"{nameof( OnAttachedToWindow )} started" );
      // Builds the selected view before attaching, in case SelectedItem was bound before the view
      // reached a window.
      CreateSelectedViewIfNeeded();
      base.OnAttachedToWindow();
      SetupDropDownArrow();
      // Paired with the removal in OnDetachedFromWindow, so repeated attach and detach cycles keep
      // exactly one Click handler.
      Click += OnClick;
      InstanceLog( $"{nameof( OnAttachedToWindow )} finished" );
    }

    /// <summary>
    /// Despite the name, every call with a non-null item builds a new view and replaces whatever
    /// the container held.
    /// </summary>
    private void CreateSelectedViewIfNeeded()
    {
      if ( SelectedItem == null )
      {
        return;
      }

      _selectedView = Adapter.CreateSelectedItemView( SelectedItem, SelectedItemContainer, _selectedTemplateId );
      SelectedItemContainer.RemoveAllViews();
      SelectedItemContainer.AddView( _selectedView.Content );
    }

    protected override void OnDetachedFromWindow()
    {
      InstanceLog( $"{nameof( OnDetachedFromWindow )} started" );
      ClosePopupIfShown();
      Click -= OnClick;
      _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
      // Dismisses unconditionally after the guarded close above, then releases the window before
      // the base detach runs.
      ListPopupWindow.Dismiss();
      base.OnDetachedFromWindow();
      InstanceLog( $"{nameof( OnDetachedFromWindow )} finished" );
    }

    protected override void Dispose( bool disposing )
    {
      _logger.Info( disposing ? "Disposing" : "Finalizing" );
      base.Dispose( disposing );
    }
  }
}
