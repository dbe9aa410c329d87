/*
 * Span size lookup for a grid layout. It gives the header and footer rows of a decorated recycler
 * view a span size of 2 and every other row a span size of 1.
 */
using AndroidX.RecyclerView.Widget;
using Core.Binding.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class DoubleSpanSizeForHeaderAndFooterLookup : GridLayoutManager.SpanSizeLookup
    {
        private const int HeaderPosition = 0;

        private readonly DecoratedRecyclerView _decoratedRecyclerView;

        public DoubleSpanSizeForHeaderAndFooterLookup(DecoratedRecyclerView decoratedRecyclerView)
        {
            _decoratedRecyclerView = decoratedRecyclerView;
        }

        /// <summary>
        /// The header takes position 0 and the items follow it, so the footer sits at count + 1.
        /// With 5 items, the items fill positions 1 to 5 and the footer is at 6. The value is
        /// recomputed on each call, so it follows changes to the items source.
        /// </summary>
        private int FooterPosition => _decoratedRecyclerView.ItemsSource.NotNull().GetCount() + 1;

        public override int GetSpanSize(int position)
        {
            if (position == HeaderPosition)
            {
                return 2;
            }

            if (position == FooterPosition)
            {
                return 2;
            }

            return 1;
        }
    }
}
