using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for AddItems.xaml
    /// </summary>
    public partial class AddItems : Window
    {
        private string _itemFile;
        /// <summary>
        /// OK appends one record to itemFile for each saved item.
        /// </summary>
        public AddItems(String itemFile)
        {
            InitializeComponent();
            _itemFile = itemFile;
        }

        private void OK_click(object sender, RoutedEventArgs e)
        {
            double price;

            //Check to see if it was a proper price
            if(txt_Price.Text == "" || !Double.TryParse(txt_Price.Text, out price)){
                System.Windows.MessageBox.Show("Enter a proper number.");
                txt_Price.Text = "";
            }
            //Check to see if it was a proper UPC length
            else if(txt_UPC.Text.Length != 13)
            {
                String message = String.Format("Enter a different UPC that is 13 characters long. It is now {0} characters long.", txt_UPC.Text.Length);
                System.Windows.MessageBox.Show(message);
            }
            //Check to see if it was a proper UPC check number
            else if (!Utilities.checkSum(txt_UPC.Text))
            {
                System.Windows.MessageBox.Show("This is an improper UPC, enter a new one.");
            }
            else
            {
                //Convert a string into a boolean
                bool taxable;
                // Index 0 is the "Yes" entry in the XAML, so reordering the combo box items
                // inverts this flag.
                if(cb_Taxable.SelectedIndex == 0){
                    taxable = true;
                }
                else{
                    taxable = false;
                }

                //Write out the information into the items file
                try
                {
                    // Record shape is UPC,Name,Price,True/False, the order GetItems reads back.
                    // The price is written as parsed, in the invariant culture that GetItems
                    // reads, so it holds no comma; a name must hold no comma or GetItems reads
                    // the wrong field as the price.
                    using (StreamWriter sw = File.AppendText(_itemFile))
                    {
                        sw.WriteLine("{0},{1},{2},{3}",
                                        txt_UPC.Text,
                                        txt_Name.Text,
                                        price.ToString(CultureInfo.InvariantCulture),
                                        taxable.ToString());
                        sw.Close();
                    }
                }
                catch (IOException error)
                {
                    // The fields below are cleared even after a failed write.
                    System.Windows.MessageBox.Show(error.Message);
                }
                //Once everything is all done set all the textboxes back to empty string
                txt_UPC.Text = "";
                txt_Name.Text = "";
                txt_Price.Text = "";
            }
        }
        /// <summary>
        /// OK never closes the dialog, so several items can be added in a row.
        /// </summary>
        private void Cancel_click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
