/*
 * Holds the sale's item list and exposes its default collection view for data binding. The items
 * property hands out the same list object for other code to add to.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;

namespace Point_of_Sale_Client
{
    public class MainWindowViewModel
    {
        private List<Item> _items;

        public ICollectionView Items { get; private set; }

        public MainWindowViewModel()
        {
            _items = new List<Item>();
            Items = CollectionViewSource.GetDefaultView(_items);
        }

        public List<Item> items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
