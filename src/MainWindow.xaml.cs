using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both files sit inside dir, so the directory is created before either file.
        /// </summary>
        private static string dir = @"C:\POS";
        private static string itemFile = @"C:\POS\items.txt";
        private static string recieptLogFile = @"C:\POS\recieptLog.txt";
        /// <summary>
        /// Read once from settings when the class is first used; later changes to the setting are
        /// not seen.
        /// </summary>
        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;
        /// <summary>
        /// Keyed by UPC, filled by GetItems and handed to the scan dialog.
        /// </summary>
        private Dictionary<string,Item> itemGuide;
        private MainWindowViewModel data;

        /// <summary>
        /// During the constructor it will create the items file if it does not already exist.
        /// Gets the height and width of the screen to determine the size of the grid already
        /// Starts with Grid ratio 5:1
        /// Gets the items from the items file and adds it to the GridData class (itemGuide) to look up items by UPC later
        /// Adds starting data to the DataGrid
        /// </summary>
        public MainWindow() 
        {
            InitializeComponent();

            //Check to see if the exists, and if not create it. Then do a popup to add items
            if(!Directory.Exists(dir)){
                Directory.CreateDirectory(dir);
                
            }

            if(!File.Exists(itemFile)){
                // The dialog appends to this path, and File.AppendText creates the file when the
                // first item is saved. GetItems below opens the same path.
                AddItems newItems = new AddItems(itemFile);
                newItems.ShowDialog();

                //Printing out debug information
                if(DEBUG)
                {
                    Console.WriteLine("CREATING ITEM FILE");
                }
            }

            if(!File.Exists(recieptLogFile))
            {
                // CreateText opens a writer; closing it at once leaves an empty log and releases
                // the file so it can be opened again.
                File.CreateText(recieptLogFile).Close();

                //Printing out debug information
                if(DEBUG)
                {
                    Console.WriteLine("CREATING RECIEPT LOG");
                }
            }

            this.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            this.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            // Runs after the file checks above, since it opens itemFile for reading.
            GetItems();

            // A 5:1 column split truncated to whole units: a 1920-wide screen gives 1600 and 320.
            double column1Width = this.Width * 5.0/6.0;
            double column2Width = this.Width * 1.0/6.0;

            GridC1.Width = new GridLength((int)column1Width);
            GridC2.Width = new GridLength((int)column2Width);

            dg_items.Width = GridC1.Width.Value;
            stp_Buttons.Width = GridC2.Width.Value;

            //Store the items for the dataGrid
            data = new MainWindowViewModel() ;
            // Lets ItemsSource="{Binding items}" in the XAML resolve against data.
            dg_items.DataContext = data;

            // Each column gets at least a third of the grid; 1600 wide gives 533.
            dg_items.MinColumnWidth = (int) ( dg_items.Width / 3d);

            //Printing out debug information
            if(DEBUG){
                Console.WriteLine(this.Width);
                Console.WriteLine(dg_items.Width);
                Console.WriteLine(stp_Buttons.Width);
            }
        }

        /// <summary>
        /// Opens up the Credit Card Scan Dialog
        /// </summary>
        private void btn_Scan_Click(object sender, RoutedEventArgs e)
        {
            CreditCarddlg credit = new CreditCarddlg();
            credit.ShowDialog();
        }

        /// <summary>
        /// Opens up the Scan Item Dialog
        /// </summary>
        /// <remarks>
        /// After the dialog box is closed it will print out debug information to the console window
        /// It will also set the total price and the refresh the dataGrid
        /// </remarks>
        private void btn_ScanItem_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets data.items, and afterwards the total and grid are rebuilt from it;
            // the same steps follow AddItemdlg and clear.
            ScanItemdlg ScanItem = new ScanItemdlg(data.items, itemGuide);
            ScanItem.ShowDialog();


            //Printing out debug information
            if(DEBUG)
            {
                StringBuilder printedItems = new StringBuilder();
                foreach(Item itemThere in data.items){
                    printedItems.Append(itemThere.ToString()+ " ");
                }
                Console.WriteLine(printedItems);
            }
            
            // {0:C} formats with the current culture's currency symbol.
            String message = String.Format("Total Price: {0:C}",Utilities.price(data.items) );
            lbl_price.Content = message;
            dg_items.Items.Refresh();
        }

        /// <summary>
        /// Opens up the Add Item dialog
        /// </summary>
        /// <remarks>
        /// After the dialog box is closed, prints out debug information to the console window
        /// Sets the total price and refreshes the dataGrid.
        /// </remarks>
        private void btn_addItem_Click(object sender, RoutedEventArgs e)
        {
            AddItemdlg addItems = new AddItemdlg(data.items);
            addItems.ShowDialog();

            //Printing out debug information
            if(DEBUG)
            {
                StringBuilder printedItems = new StringBuilder();
                foreach(Item itemThere in data.items){
                    printedItems.Append(itemThere.ToString()+ " ");
                }
                Console.WriteLine(printedItems);
            }

            String message = String.Format("Total Price: {0:C}",Utilities.price(data.items) );
            lbl_price.Content = message;
            dg_items.Items.Refresh();
        }

        /// <summary>
        /// Populates the itemGuide dictionary with the information from the item file
        /// </summary>
        /// <remarks>
        /// Side note: When UPC numbers (keys in this dictionary) are the same, will keep the first item and not add the second
        /// one into the dictionary. Up to the user to make sure not to have two duplicate keys.
        /// </remarks>
        private void GetItems()
        {
            // Rebuilt from scratch, so calling again reloads the whole file.
            itemGuide = new Dictionary<string,Item>();
            // With no item saved yet the file is missing; the guide stays empty and the next start
            // asks for items again.
            if(!File.Exists(itemFile))
                return;

            using (StreamReader sr = new StreamReader(itemFile))
            {
                //Split up each line by comma
                string line = sr.ReadLine();
                char[] splitThis = { ',' };
                // Reading stops at the first empty or whitespace-only line; records after it are
                // never loaded.
                while (!String.IsNullOrWhiteSpace(line))
                {
                    //Turn it into an item guide. Then check to see if the key already exists in 
                    //the dictionary. If so it does nothing.
                    String[] splitLine = line.Split(splitThis);
                    int stringLength = splitLine.Length;
                    double value = 0;
                    bool taxable = false;
                    // A line needs at least four fields, a parsable price and "True" or "False"
                    // (any case) in the fourth, or it is skipped. The price is read in the invariant
                    // culture that AddItems writes. Extra fields are ignored, and &&
                    // stops before indexing a short array. E.g. "UPC,Milk,2.50,True" loads,
                    // "UPC,Milk,abc,True" is skipped.
                    bool validItem = stringLength >= 4 && Double.TryParse(splitLine[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value) && Boolean.TryParse(splitLine[3], out taxable);
                    
                    if(validItem)
                    {
                        Item thisItem = new Item()
                        {
                            UPC = splitLine[0],
                            Name = splitLine[1],
                            Price = value,
                            Taxable = taxable
                        };

                        if( !itemGuide.ContainsKey(thisItem.UPC))
                        {
                            itemGuide.Add(thisItem.UPC, thisItem);
                        }
                    }

                    line = sr.ReadLine();
                }

                sr.Close();
            }

            //Printing out debug information
            if(DEBUG)
            {
                Console.WriteLine("IT WORKS");
                foreach(KeyValuePair<String,Item> i in itemGuide)
                {
                    Console.WriteLine("key is {0}, value is {1}", i.Key, i.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Opens the checkout dialog
        /// </summary>
        /// <remarks>
        /// After the function is complete, it clears out all data by doing the same function as hitting the
        /// clear button.
        /// </remarks>
        private void btn_checkOut_Click(object sender, RoutedEventArgs e)
        {
            checkOutDialog cdlg = new checkOutDialog(data.items, recieptLogFile);
            cdlg.ShowDialog();

            // Runs however the checkout dialog was closed, so cancelling it also empties the sale.
            clear();
        }

        /// <summary>
        /// Clears the current sale
        /// </summary>
        /// <remarks>
        /// Clears everything and puts the GUI back to it's original state. All items need to be purchased again.
        /// </remarks>
        private void btn_clear_Click(object sender, RoutedEventArgs e)
        {
            clear();
        }

        /// <summary>
        /// Clears everything and puts it back to the starting GUI state. Removes all items from the dataGrid.
        /// </summary>
        private void clear() {
            //Removes all items from the dataGrid
            data.items.RemoveRange(0, data.items.Count);

            //Resets back to the starting price and refreshes the dataGird
            String message = String.Format("Total Price: {0:C}",Utilities.price(data.items) );
            // The total is computed from the now-empty list rather than written as a literal.
            lbl_price.Content = message;
            dg_items.Items.Refresh();
        }

        /// <summary>
        /// Closes the window when the button is clicked on
        /// </summary>
        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
