/*
 * Checks ListViewColumnSorter on three two-column items. Sorting by column 1 ascending gives
 * Alice, bob, carol (ids 2, 3, 1), and descending reverses that. SortOrder.None makes every pair
 * compare equal, an item with itself included.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GameControler.Tests
{
    public class ListViewColumnSorterTests
    {
        [Fact]
        public void SortsByTheGivenColumnAscendingDescendingOrNotAtAll()
        {
            var items = new[] { new ListViewItem(new[] { "1", "carol" }), new ListViewItem(new[] { "2", "Alice" }), new ListViewItem(new[] { "3", "bob" }) };
            var sorter = new ListViewColumnSorter { SortColumn = 1, Order = SortOrder.Ascending };
            var sorted = items.ToList();
            sorted.Sort(sorter.Compare);
            Assert.Equal(new[] { "2", "3", "1" }, sorted.Select(i => i.Text));

            sorter.Order = SortOrder.Descending;
            sorted.Sort(sorter.Compare);
            Assert.Equal(new[] { "1", "3", "2" }, sorted.Select(i => i.Text));

            sorter.Order = SortOrder.None;
            Assert.All(items, x => Assert.All(items, y => Assert.Equal(0, sorter.Compare(x, y))));
        }
    }
}
