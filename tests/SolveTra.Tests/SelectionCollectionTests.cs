/*
 * Checks the single-selection rule of SelectionCollection: checking an item makes it SelectedItem
 * and unchecks the previous one, whether the item was checked before or after being added. Track
 * subscribes to SelectedItemChanged and records each old/new pair, so tests can assert the exact
 * sequence of changes through removal and clearing.
 */
using System.Collections.Generic;
using SolveTra.Mvvm;
using Xunit;

namespace SolveTra.Tests
{
    public class SelectionCollectionTests
    {
        /// <summary>
        /// Empty subclasses close the generic pair so the base classes can be tested directly.
        /// </summary>
        private class Items : SelectionCollection<Items, Item>
        {
        }

        private class Item : SelectionItem<Items, Item>
        {
        }

        private static Items Track(Items items, List<(Item? Old, Item? New)> changes)
        {
            items.SelectedItemChanged += (s, e) => changes.Add((e.OldItem, e.NewItem));
            return items;
        }

        [Fact]
        public void CheckingAnItemSelectsItAndUnchecksThePreviousOne()
        {
            var changes = new List<(Item? Old, Item? New)>();
            Item a = new Item(), b = new Item();
            var items = Track(new Items { a, b }, changes);

            a.IsChecked = true;
            b.IsChecked = true;

            Assert.Same(b, items.SelectedItem);
            Assert.False(a.IsChecked);
            Assert.Equal(new (Item?, Item?)[] { (null, a), (a, b) }, changes);
        }

        [Fact]
        public void AddingCheckedItemsSelectsTheLast()
        {
            // Both items are checked before being added. The initializer adds a, then b, and b
            // must end up selected with a unchecked.
            Item a = new Item { IsChecked = true }, b = new Item { IsChecked = true };

            var items = new Items { a, b };

            Assert.Same(b, items.SelectedItem);
            Assert.False(a.IsChecked);
        }

        [Fact]
        public void RemovingTheSelectedItemClearsSelectionButRemovingAnotherDoesNot()
        {
            var changes = new List<(Item? Old, Item? New)>();
            Item a = new Item(), b = new Item(), c = new Item();
            var items = Track(new Items { a, b, c }, changes);
            a.IsChecked = true;

            // Removing an unselected item raises no change; only removing a adds the (a, null)
            // pair.
            items.Remove(b);
            Assert.Same(a, items.SelectedItem);

            items.Remove(a);
            Assert.Null(items.SelectedItem);
            Assert.False(a.IsChecked);
            Assert.Equal(new (Item?, Item?)[] { (null, a), (a, null) }, changes);
        }

        [Fact]
        public void ClearingReleasesItemsAndSelection()
        {
            Item a = new Item(), b = new Item();
            var items = new Items { a, b };
            a.IsChecked = true;

            // After Clear, checking b must not select it in the old collection, and b must no
            // longer have a Container.
            items.Clear();
            b.IsChecked = true;

            Assert.Null(items.SelectedItem);
            Assert.False(a.IsChecked);
            Assert.Null(b.Container);
        }
    }
}
