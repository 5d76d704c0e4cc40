/*
 * Static helpers for totals, checkout logging, receipt printing and UPC check digits. checkout
 * appends a receipt to a log file and then, if asked, prints one or two copies. Each print writes
 * the receipt to a fixed text file, opens a reader on it in the static streamToPrint, and calls
 * PrintDocument.Print; the PrintPage handler pd_PrintPage pulls lines from that reader. Because
 * the reader and font are static, prints must not overlap. The tax rate is fixed at 0.06 in both
 * receipt writers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Interop;
using System.Windows;


namespace Point_of_Sale_Client
{
    class Utilities
    {
        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;

        /// <summary>
        /// Font of the last line drawn; it is disposed and replaced for every line.
        /// </summary>
        private static Font printFont;

        /// <summary>
        /// Set by recieptPrinter and read by pd_PrintPage across one or more pages.
        /// </summary>
        private static StreamReader streamToPrint;

        /// <summary>
        /// Set true here and not changed in this class; when false, the receipt file is written but
        /// not sent to the printer.
        /// </summary>
        private static bool ablePrint = true;

        /// <summary>
        /// Sums only taxable prices and multiplies by the rate. A taxable 10.00 and an untaxed 5.00
        /// at 0.06 give 0.60; an empty list gives 0.
        /// </summary>
        public static double getTax(List<Item> items, double tax)
        {
            double price = 0;

            foreach (Item i in items)
            {
                if (i.Taxable)
                {
                    price += i.Price;
                }
            }

            return price * tax;
        }

        /// <summary>
        /// Sum of all prices, taxable or not; 0 for an empty list.
        /// </summary>
        public static double price(List<Item> items)
        {
            double price = 0;

            foreach (Item i in items)
            {
                price += i.Price;
            }

            return price;
        }

        /// <summary>
        /// The log entry is written before any printing starts. File.AppendText creates the log
        /// file when it is missing and adds to its end otherwise.
        /// </summary>
        public static void checkout(List<Item> items, string Name, string logFile, bool print, bool printTwice, bool includeTax)
        {
            using (StreamWriter w = File.AppendText(logFile))
            {
                recieptLogger(items, w, Name, includeTax);
                w.Close();
            }

            if (print)
            {
                // printTwice is read only when print is true; each copy rewrites and reprints the
                // receipt file.
                if(printTwice)
                {
                    recieptPrinter(items, Name, includeTax);
                    recieptPrinter(items, Name, includeTax);
                }
                else
                    recieptPrinter(items, Name, includeTax);
            }
        }

        private static void recieptLogger(List<Item> items, TextWriter w, string name, bool includeTax)
        {
            w.WriteLine("------------------------------------");
            w.WriteLine("Date: {0}", System.DateTime.Now.ToLongDateString());
            w.WriteLine("Time: {0}", System.DateTime.Now.ToLongTimeString());
            w.WriteLine("Name: {0}\r\n", name);

            foreach (Item i in items)
            {
                // Each log line holds the name left-aligned in 25 columns, a tab, the price as
                // current-culture currency right-aligned in 10 columns, a tab, then the UPC.
                w.WriteLine("{1,-25}\t{2,10:C}\t{0}", i.UPC, i.Name, i.Price);
            }

            double price = Utilities.price(items);
            w.WriteLine("\r\nSubTotal: {0:C}", price);
            double tax = 0.00;
            // Without tax the log still shows a Sales Tax line of 0, and the grand total equals
            // the subtotal.
            if(includeTax)
                tax = Utilities.getTax(items,0.06);

            w.WriteLine("Sales Tax: {0:C}", tax);
            w.WriteLine("Grand Total: {0:C}", (price + tax));
            w.WriteLine("------------------------------------");
        }

        private static void recieptPrinter(List<Item> items, String name, bool includeTax)
        {
            // The Printing window is shown before the receipt is written and closed after printing
            // finishes.
            Printing p = new Printing();
            p.Show();
            

            // Create a file to write to.
            string filename = "C:\\POS\\receipt.txt";
            // The old file is removed first because FileMode.CreateNew throws when the file
            // already exists.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.CreateNew, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine("Example Gallery Shop");
                        sw.WriteLine("100 Main Street Suite C\r\nSpringfield, ST 00000\r\n\r\n\r\n\r\n");
                        sw.WriteLine("Date: {0}", System.DateTime.Now.ToLongDateString());
                        sw.WriteLine("Time: {0}", System.DateTime.Now.ToLongTimeString());
                        sw.WriteLine("Name: {0}\r\n", name);

                        foreach (Item i in items)
                        {
                            // Printed lines show the name, left-aligned in 40 columns, and the
                            // price; argument 0, the UPC, does not appear in the format.
                            sw.WriteLine("{1,-40}\t{2,10:C}", i.UPC, i.Name, i.Price);
                        }

                        double price = Utilities.price(items);
                        sw.WriteLine("\r\nSubTotal: {0:C}", price);
                        double tax = 0.00;
                        if (includeTax)
                            tax = Utilities.getTax(items, 0.06);

                        sw.WriteLine("Sales Tax: {0:C}", tax);
                        sw.WriteLine("Grand Total: {0:C}", (price + tax));
                    }
                }
            }
            catch (Exception x)
            {
                // A write error is only reported on the console, and the printing step below still
                // runs.
                Console.WriteLine(x.Message);
            }
            if (ablePrint)
            {
                try
                {
                    // The PrintPage handler reads from this static reader, so the reader has to be
                    // open before Print is called.
                    streamToPrint = new StreamReader(filename);
                    try
                    {
                        PrintDocument pd = new PrintDocument();
                        pd.PrintPage += new PrintPageEventHandler
                           (pd_PrintPage);
                        pd.Print();
                    }
                    finally
                    {
                        // Closed even when printing throws; the outer catch then reports the error
                        // on the console.
                        streamToPrint.Close();
                    }

                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            p.Close();
        }

        // The PrintPage event handler.
        private static void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {

            // c counts the lines drawn on this page and starts at 0 on each call, so the first
            // three lines of every page use the 28-point font.
            float yPos = 0;
            int c = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            float rightMargin = ev.MarginBounds.Right;
            String line = null;
            Image img = Point_of_Sale_Client.Properties.Resources.logo;
            // The logo is drawn on every page, with its right edge at the right margin and its top
            // at the top margin.
            ev.Graphics.DrawImage(img, rightMargin - img.Width, topMargin);

            printFont?.Dispose();
            // Here c is always 0, so this 28-point font serves only the loop's first fit test.
            if (c < 2) // header is printed bigger than the body
                printFont = new Font("Arial", 28);
            else
                printFont = new Font("Arial", 14);

            // Print each line of the file while it fits above the bottom margin. Each line starts
            // below the one before, and the font in use is never smaller than the next line's.
            yPos = topMargin;
            // The fit test runs before ReadLine, so a line is taken from the reader only when
            // there is room for it, and no line is skipped between pages.
            while (yPos + printFont.GetHeight(ev.Graphics) <= ev.MarginBounds.Bottom && ((line = streamToPrint.ReadLine()) != null))
            {
                printFont.Dispose();
                if (c < 3) // the header lines are printed bigger
                    printFont = new Font("Arial", 28);
                else
                    printFont = new Font("Arial", 14);
                ev.Graphics.DrawString(line, printFont, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                c++;
            }

            // If more lines exist, print another page.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }

        /// <summary>
        /// Checks a 13-digit code against its last digit using the EAN-13 weighting.
        /// </summary>
        public static bool checkSum(string upc)
        {
            bool isChecked = false;
            int intValueOfUPC = 0;
            long res;
            // Any other length or text that is not all digits (a sign or a space too) returns false.
            // Thirteen digits always fit in a long.
            if (isChecked = (Int64.TryParse(upc, NumberStyles.None, CultureInfo.InvariantCulture, out res) && upc.Length == 13))
            {
                // digits in odd positions are weighted by 3
                for (int i = 1; i <= 11; i += 2)
                {
                    // Indices are zero-based, so i = 1, 3, … 11 are the 2nd, 4th … 12th digits.
                    intValueOfUPC += int.Parse(upc.Substring(i, 1));
                }

                intValueOfUPC *= 3;

                // digits in even positions are weighted by 1
                for (int r = 0; r <= 10; r += 2)
                {
                    intValueOfUPC += int.Parse(upc.Substring(r, 1));
                }

                // For 4006381333931, the weighted digits 0, 6, 8, 3, 3, 3 sum to 23, and 23 times
                // 3 is 69. The other digits 4, 0, 3, 1, 3, 9 add 20, for a total of 89. Then 89 %
                // 10 = 9 and 10 - 9 = 1, which matches the last digit, so the result is true.
                int modOfSum = intValueOfUPC % 10;
                if (modOfSum != 0)
                {
                    // A remainder of 0 keeps check digit 0 instead of giving 10.
                    modOfSum = 10 - modOfSum;
                }
                else
                {
                    modOfSum = 0;
                }

                // the computed check digit must match the last digit
                if (modOfSum == int.Parse(upc.Substring(12, 1)))
                {
                    isChecked = true;
                }
                else
                {
                    isChecked = false;
                }
            }
            return isChecked;
        }
    }
}
