/*
 * Keeps a single selection in an observable collection: each item's IsChecked and the collection's
 * SelectedItem update each other, so setting either one unchecks the item selected before. Items
 * learn their collection through Container, which the collection sets when items are added and
 * clears on removal or Clear. Only an item with a Container can change the selection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SolveTra.Mvvm
{
    public abstract class SelectionCollection<TCollection, TItem> : ObservableCollection<TItem>
          where TCollection : SelectionCollection<TCollection, TItem>
          where TItem : SelectionItem<TCollection, TItem>
    {

        TItem? _selectedItem;
        public TItem? SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem == value) return;
                var oldItem = _selectedItem;
                // The new value is stored before the flags change, so the re-entrant IsChecked
                // setters find the selection already updated and stop. Example: with A selected,
                // setting B checks B, whose setter assigns B again and returns at the equality
                // check; unchecking A then sees B selected and leaves it.
                _selectedItem = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItem)));
                if (_selectedItem != null)
                    _selectedItem.IsChecked = true;
                if (oldItem != null)
                    oldItem.IsChecked = false;
                OnSelectedItemChanged(oldItem, _selectedItem);
            }
        }
        public event EventHandler<SelectedItemChangedEventArgs<TItem>>? SelectedItemChanged;
        protected virtual void OnSelectedItemChanged(TItem? oldItem, TItem? newItem)
        {
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs<TItem>(oldItem, newItem));
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems?.Count > 0)
            {
                foreach (TItem item in e.OldItems)
                {
                    // Unchecked while Container is still set, so a removed selected item clears
                    // SelectedItem; Container is cleared after.
                    item.IsChecked = false;
                    item.Container = null;
                }
            }
            if (e.NewItems?.Count > 0)
            {
                foreach (TItem item in e.NewItems)
                {
                    item.Container = (TCollection)this;
                    // An item added already checked takes the selection; when several checked
                    // items arrive, the last one wins.
                    if (item.IsChecked)
                        SelectedItem = item;
                }
            }
            // Items are wired up before base raises CollectionChanged, so listeners already see
            // the updated Container and selection.
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Clear raises a Reset that carries no old items, so the items are released here first,
        /// the same way as removed items.
        /// </summary>
        protected override void ClearItems()
        {
            // Unchecking a selected item while its Container is still set clears SelectedItem and
            // raises SelectedItemChanged before the reset.
            foreach (TItem item in this)
            {
                item.IsChecked = false;
                item.Container = null;
            }
            base.ClearItems();
        }

    }

    public abstract class SelectionItem<TCollection, TItem> : UIVm
        where TCollection : SelectionCollection<TCollection, TItem>
        where TItem : SelectionItem<TCollection, TItem>
    {
        bool _isChecked = false;
        public TCollection? Container { get; internal set; }
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (SetValue(ref _isChecked, value))
                {
                    if (Container != null)
                    {
                        if (_isChecked)
                        {
                            Container.SelectedItem = (TItem)this;
                        }
                        else
                        {
                            // Only the selected item clears the selection; unchecking any other
                            // item leaves it alone.
                            if (Container.SelectedItem == this)
                                Container.SelectedItem = null;
                        }
                    }
                }
            }
        }
    }

    public class SelectedItemChangedEventArgs<TItem> : EventArgs
    {
        public TItem? OldItem { get; }
        public TItem? NewItem { get; }
        public SelectedItemChangedEventArgs(TItem? oldItem, TItem? newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }
    }



}
