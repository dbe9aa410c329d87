/*
 * Checks DecoratedCollectionAdapter, which shows a source collection with an optional header row
 * before it and an optional footer row after it. Source changes are forwarded only between
 * TryToActivate and DeactivateIfNeeded, with each index shifted by one while a header is shown.
 * Hiding the header or footer is reported as a removal of its row.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Mobile.ViewModels.Instrumentation.Collections;
using Xunit;

namespace App.Tests.Binding
{
    // The rows a DecoratedRecyclerView shows: header, items, footer, and the changes it is told of.
    public class DecoratedListTests
    {
        /// <summary>
        /// Its event accessors drop every handler, so a row never reports a change.
        /// </summary>
        private sealed class Row : INotifyPropertyChanged
        {
            public string Name;
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
        }

        [Fact]
        public void Rows_are_header_items_footer_and_item_changes_are_reported_at_their_row_while_active()
        {
            var items = new ObservableCollection<string> { "EURUSD", "GBPUSD" };
            var header = new Row { Name = "header" };
            var footer = new Row { Name = "footer" };
            var rows = new DecoratedCollectionAdapter(items, hasHeader: true, hasFooter: true) { Header = header, Footer = footer };
            var changes = new List<NotifyCollectionChangedEventArgs>();
            rows.CollectionChanged += (s, e) => changes.Add(e);

            Assert.Equal(new object[] { header, "EURUSD", "GBPUSD", footer }, rows.Cast<object>());
            // Count 4 is the header, two items and the footer; rows[2] is the second item because
            // the header takes index 0.
            Assert.Equal((4, "GBPUSD", footer), (rows.Count, rows[2], rows[3]));

            items.Add("USDJPY"); // not active yet: not followed
            Assert.Empty(changes);

            rows.TryToActivate();
            // Activation reports a single Reset, which also covers the item added while the
            // adapter was inactive.
            Assert.Equal(NotifyCollectionChangedAction.Reset, changes.Single().Action);
            items.Insert(0, "AUDUSD");
            // Source index 0 becomes row 1 because the header sits before it.
            Assert.Equal((NotifyCollectionChangedAction.Add, 1), (changes[1].Action, changes[1].NewStartingIndex));
            items.RemoveAt(3);
            // After the insert the source holds four items; removing source index 3 is reported at
            // row 4.
            Assert.Equal((NotifyCollectionChangedAction.Remove, 4), (changes[2].Action, changes[2].OldStartingIndex));

            rows.DeactivateIfNeeded();
            items.Clear();
            // Once the adapter is deactivated, Clear is not forwarded, so only the three earlier
            // changes remain.
            Assert.Equal(3, changes.Count);
        }

        [Fact]
        public void Hiding_the_header_or_footer_removes_its_row_and_a_list_without_their_templates_has_none()
        {
            var items = new ObservableCollection<string> { "EURUSD" };
            var rows = new DecoratedCollectionAdapter(items, hasHeader: true, hasFooter: true) { Header = new Row(), Footer = new Row() };
            var changes = new List<NotifyCollectionChangedEventArgs>();
            rows.CollectionChanged += (s, e) => changes.Add(e);
            rows.TryToActivate();

            rows.IsHeaderVisible = false;
            Assert.Equal((false, 2, "EURUSD"), (rows.HasHeader, rows.Count, rows[0]));
            // changes[0] is the Reset from activation, so the header's removal is the second
            // change, reported at row 0.
            Assert.Equal((NotifyCollectionChangedAction.Remove, 0), (changes[1].Action, changes[1].OldStartingIndex));
            rows.IsFooterVisible = false;
            // With the header gone, the footer is row 1, right after the single item.
            Assert.Equal((NotifyCollectionChangedAction.Remove, 1), (changes[2].Action, changes[2].OldStartingIndex));
            Assert.Equal(new object[] { "EURUSD" }, rows.Cast<object>());

            var plain = new DecoratedCollectionAdapter(items, hasHeader: false, hasFooter: false) { Header = new Row(), Footer = new Row() };
            // Without header and footer templates, the assigned rows are ignored and only the item
            // is counted.
            Assert.Equal((false, false, 1), (plain.HasHeader, plain.HasFooter, plain.Count));
        }
    }
}
