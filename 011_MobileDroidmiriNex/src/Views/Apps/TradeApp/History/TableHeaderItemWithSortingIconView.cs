/*
 * Table header cell that shows a column title and an optional sort arrow that can flip to point
 * down. Each property setter stores its value in a field and applies it to the child views only
 * when they exist. OnLayoutReady then captures the title's starting colour and replays all stored
 * values, so settings made before the layout inflates still take effect. A visible arrow marks the
 * column as selected and recolours the title.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History;

/// <summary>
/// The Java-side name lets Android layout XML refer to this view by that name.
/// </summary>
[Register("mirinex.TableHeaderItemWithSortingIconView")]
public sealed class TableHeaderItemWithSortingIconView : BindableView<TableHeaderItemWithSortingIconView, object>
{
    /// <summary>
    /// Read once in the constructor and used for the title whenever the arrow is shown.
    /// </summary>
    private readonly Color _selectedTitleColor;
    private bool _arrowPointsToBottom;
    private bool _isArrowVisible;
    private string _titleText;
    private ColumnContentGravity _titleTextGravity;
    /// <summary>
    /// Stays null until OnLayoutReady records the title's original colour; until then, hiding the
    /// arrow leaves the title colour as it is.
    /// </summary>
    private Color? _unselectedTitleColor;

    private TextView Title => FindViewById<TextView>(2131233938);
    
    private ImageView Icon => FindViewById<ImageView>(2131233937);
    
    private ConstraintLayout Content => FindViewById<ConstraintLayout>(2131233936);
    
    protected override int LayoutId => 2131427991;
    
    public string TitleText
    {
        get
        {
            return Title?.Text;
        }
        set
        {
            _titleText = value;
            TextView? title = Title;
            if (title != null)
            {
                title.Text = _titleText;
            }
        }
    }
    
    /// <summary>
    /// The cast assumes Content sits in a FrameLayout; with other parent layout params it throws.
    /// Start aligns the content to the start, and any other value aligns it to the end, both
    /// centred vertically.
    /// </summary>
    public ColumnContentGravity TitleTextGravity
    {
        get
        {
            return _titleTextGravity;
        }
        set
        {
            _titleTextGravity = value;
            ConstraintLayout? content = Content;
            if (content != null)
            {
                ((FrameLayout.LayoutParams)content.LayoutParameters).Gravity = value == ColumnContentGravity.Start
                    ? GravityFlags.Start | GravityFlags.CenterVertical
                    : GravityFlags.End | GravityFlags.CenterVertical;
            }
        }
    }
    
    public bool ArrowPointsToBottom
    {
        get
        {
            return _arrowPointsToBottom;
        }
        set
        {
            _arrowPointsToBottom = value;
            ImageView? icon = Icon;
            if (icon != null)
            {
                // A 180-degree turn around the X axis flips the arrow image upside down, so it
                // points down.
                icon.RotationX = (_arrowPointsToBottom ? 180 : 0);
            }
        }
    }

    public bool IsArrowVisible
    {
        get
        {
            return _isArrowVisible;
        }
        // Views change only when both Icon and Title exist; otherwise only the field is stored, to
        // be replayed later. The visibility comes from ToViewState.
        set
        {
            _isArrowVisible = value;
            if (Icon != null && Title != null)
            {
                Icon.Visibility = value.ToViewState();
                if (value)
                {
                    Title.SetTextColor(_selectedTitleColor);
                }
                else if (_unselectedTitleColor.HasValue)
                {
                    Title.SetTextColor(_unselectedTitleColor.Value);
                }
            }
        }
    }
    
    public TableHeaderItemWithSortingIconView(Context context, IAttributeSet attributeSet = null)
        : base(context, attributeSet)
    {
        this.AddRippleEffect();
        _selectedTitleColor = this.GetMaterialColor(2130903324);
    }
    
    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();
        // The null-coalescing keeps the first captured colour, so a later layout pass cannot take
        // the selected colour as the unselected one. This must run before the replay below, so
        // that IsArrowVisible set to false can restore the colour.
        _unselectedTitleColor = _unselectedTitleColor ?? new Color(Title.CurrentTextColor);
        ResetAllPropertiesOnLayoutReady();
    }

    /// <summary>
    /// IsArrowVisible is replayed last, after the title text and gravity are in place.
    /// </summary>
    private void ResetAllPropertiesOnLayoutReady()
    {
        TitleText = _titleText;
        ArrowPointsToBottom = _arrowPointsToBottom;
        TitleTextGravity = _titleTextGravity;
        IsArrowVisible = _isArrowVisible;
    }
}
