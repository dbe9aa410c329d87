/*
 * A recycler view for expandable lists, built on the decorated recycler base. The view creates its
 * own expandable adapter from the base's header, footer and list item template ids. It then
 * forwards the bound ExpandableCollectionAdapter to that adapter, which hands it on as its
 * collection adapter.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
  [Register("ctrader.DecoratedExpandableRecyclerView")]
  public sealed class DecoratedExpandableRecyclerView : DecoratedRecyclerViewBase
  {
    public DecoratedExpandableRecyclerView(Context context, IAttributeSet attributeSet)
      : base(context, attributeSet)
    {
      // Passing null turns off item animations, so item changes show without animation.
      SetItemAnimator(null);

      var decoratedRecyclerViewAdapter = new DecoratedExpandableRecyclerViewAdapter(context, HeaderId, FooterId);
      decoratedRecyclerViewAdapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId);

      Adapter = decoratedRecyclerViewAdapter;
    }

    /// <summary>
    /// Hides the base Adapter behind a typed view; the getter yields null if some other adapter
    /// type has been set on the base.
    /// </summary>
    private DecoratedExpandableRecyclerViewAdapter? Adapter
    {
      get => base.Adapter as DecoratedExpandableRecyclerViewAdapter;
      set => base.Adapter = value;
    }

    [SetToNullAfterBinding]
    public IExpandableCollectionAdapter? ExpandableCollectionAdapter
    {
      get => Adapter?.ExpandableCollectionAdapter;
      set
      {
        // With no adapter of the expected type, the value is dropped and the getter keeps
        // returning null.
        if (Adapter != null)
          Adapter.ExpandableCollectionAdapter = value;
      }
    }
  }

  internal class DecoratedExpandableRecyclerViewAdapter : DecoratedRecyclerViewAdapter
  {
    private IExpandableCollectionAdapter? _expandableCollectionAdapter;

    /// <summary>
    /// Unlike the plain decorated view, it gets an EmptyRecyclerViewAdapterEventsListener rather
    /// than the owning view as its events listener.
    /// </summary>
    public DecoratedExpandableRecyclerViewAdapter(Context context, int headerId, int footerId)
      : base(context, headerId, footerId, new EmptyRecyclerViewAdapterEventsListener())
    {
    }

    public IExpandableCollectionAdapter? ExpandableCollectionAdapter
    {
      get => _expandableCollectionAdapter;
      set
      {
        // The field is set first so the getter reflects the new value; then SetCollectionAdapter
        // gives the same value to the base adapter.
        _expandableCollectionAdapter = value;

        SetCollectionAdapter(value);
      }
    }
  }
}
