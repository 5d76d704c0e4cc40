/*
 * Scan window that waits about 21 seconds for an item code. On OK it looks the text up in a
 * catalog dictionary keyed by code and appends the matching Item to the shared sale list. Its
 * countdown timer starts in the constructor and is stopped by OK, Cancel, the timeout or closing.
 * An unknown code shows a message and empty text adds nothing; either way OK closes the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for ScanItemdlg.xaml
    /// </summary>
    public partial class ScanItemdlg : Window
    {
        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;

        private List<Item> _items;

        private DispatcherTimer timer;

        private Label count_down_label;

        private int countDown;

        /// <summary>
        /// Catalog of known items by code, passed in by the caller and only read here.
        /// </summary>
        private Dictionary<String, Item> itemGuide;

        public ScanItemdlg(List<Item> items, Dictionary<String, Item> guide)
        {
            InitializeComponent();
            this._items = items;
            this.itemGuide = guide;
            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(countDown_tick);
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Start();
            // Closing the window by any means, the title bar too, stops its timer.
            this.Closed += (s, e) => timer.Stop();

            count_down_label = lbl_CountDown;
            countDown = 20;
            count_down_label.Content = "Scan Item Now ... " + countDown;
        }


        private void countDown_tick(Object sender, EventArgs e)
        {
            if (sender == this.timer)
            {
                countDown--;
                count_down_label.Content = "Scan Item Now ... " + countDown;
                // The label runs from 20 down to -1, and reaching -1 acts exactly like pressing
                // Cancel.
                if (countDown == -1)
                {
                    Cancel_click(sender, new RoutedEventArgs());
                }
            }
        }

        private void Cancel_click(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            this.Close();
        }

        private void OK_click(Object sender, RoutedEventArgs e)
        {
            timer.Stop();

            if (txt_itemInfo.Text != "")
            {
                // The lookup is an exact key match under the dictionary's own comparer; text with
                // extra spaces is treated as a different code.
                if (itemGuide.ContainsKey(txt_itemInfo.Text))
                {
                    // The catalog's own Item object is added, not a copy. Scanning one code twice
                    // puts the same object in the list twice, and an edit to it shows in both
                    // entries.
                    this._items.Add(itemGuide[txt_itemInfo.Text]);
                }
                else
                {
                    MessageBox.Show("This is not in the Item guide...try adding it with the Add Item Button. Thanks");
                }
            }

            // Debug Statement
            if (DEBUG)
            { 
                StringBuilder b = new StringBuilder();
                foreach (Item i in _items)
                {
                    b.Append(i.ToString() + " ");
                }
                Console.WriteLine(b.ToString());
            }

            this.Close();
        }
    }
}
