/*
 * Dialog that checks a typed price, UPC and tax choice, then appends one new Item to a list handed
 * in by its creator. The list is kept by reference, so an item added on OK is visible to the
 * caller after the window closes. Cancel closes without adding. Invalid input shows a message and
 * leaves the window open for another try.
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
    /// Interaction logic for AddItemdlg.xaml
    /// </summary>
    public partial class AddItemdlg : Window
    {

        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;

        /// <summary>
        /// Same list object the caller passed; this dialog only adds to it.
        /// </summary>
        private List<Item> _items;

        public AddItemdlg(List<Item> items)
        {
            InitializeComponent();
            this._items = items;
        }

        private void Cancel_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OK_click(Object sender, RoutedEventArgs e)
        {
            double pricenum;
            bool correctPrice = double.TryParse(txt_Price.Text, out pricenum);
            // TryParse fails on empty or non-numeric text, so both cases land here. For example,
            // "12.5x" clears the price box, while "12.50" gives 12.5 and goes on.
            if (!(txt_Price.Text != "" && correctPrice))
            {
                MessageBox.Show("Enter a proper number.");
                this.txt_Price.Text = "";
            }
            else if (!(txt_UPC.Text.Length == 13 || txt_UPC.Text.Length == 0))
            {
                // A blank UPC is accepted; a 12-character entry is rejected here, and the message
                // reports 12.
                string message = String.Format("Enter a different UPC that is 0 or 13 characters long. It is now {0} characters long.", txt_UPC.Text.Length);
                MessageBox.Show(message);
            }
            else
            {

                bool tax;
                // Index 0 of the combo box means taxable; any other selection, or none (index -1),
                // makes the item untaxed.
                if (cb_Taxable.SelectedIndex == 0)
                {
                    tax = true;
                }
                else
                {
                    tax = false;
                }

                this._items.Add(new Item { UPC = txt_UPC.Text, Name = txt_Name.Text, Price = pricenum, Taxable = tax });

                // Debug Statement
                if (DEBUG)
                {
                    // With DEBUG on, the whole list, not only the new item, is written to the
                    // console.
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
}
