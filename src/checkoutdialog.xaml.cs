/*
 * Final checkout window. It confirms a blank customer name, shows the total with or without tax,
 * then hands the items, trimmed name, log path and the print and tax choices to Utilities.checkout
 * before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for checkOutDialog.xaml
    /// </summary>
    public partial class checkOutDialog : Window
    {
        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;


        private string _logFile;

        private List<Item> _items;

        /// <summary>
        /// Counts blank-name warnings; after the first one, a blank name is accepted.
        /// </summary>
        private int ok_count;

        public checkOutDialog(List<Item> items, string logFile)
        {
            InitializeComponent();
            this._logFile = logFile;
            this._items = items;
            ok_count = 0;
        }

        private void btn_checkout_Click(object sender, RoutedEventArgs e)
        {
            // A name of only spaces counts as blank. The second click with a blank name goes on,
            // and typing a name in between also goes on.
            if (txt_Name.Text.Trim() == "" && ok_count == 0)
            { 
                MessageBox.Show("Are you sure that you want the name to be blank? If so, press checkout again, else enter a name.");
                ok_count += 1;
            }
            else
            {
                double ttlPrice = 0.00;
                if (chkbox_Tax.IsChecked.Value)
                {
                    double tax = Utilities.getTax(_items, 0.06);
                    double price = Utilities.price(_items);
                    // For a taxable 10.00 and an untaxed 5.00, tax 0.60 plus price 15.00 shows
                    // 15.60. The 0.06 rate is also written in the receipt code, so all uses must
                    // change together to keep the shown total matching the receipt.
                    ttlPrice = tax + price;
                }
                else
                {
                    ttlPrice = Utilities.price(_items);
                }
                string msg = string.Format("The total price is {0:C}. ", ttlPrice);

                MessageBox.Show(msg);

                Utilities.checkout(_items, this.txt_Name.Text.Trim(), _logFile, chkbox_Print.IsChecked.Value, chkbox_print_twice.IsChecked.Value, chkbox_Tax.IsChecked.Value);

                this.Close();
            }
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
