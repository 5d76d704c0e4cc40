/*
 * Window that counts down from 20 once per second while waiting for a card scan, and closes itself
 * when the count passes zero. OK, Cancel and the timeout all just stop the timer and close the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for CreditCarddlg.xaml
    /// </summary>
    public partial class CreditCarddlg : Window
    {
        private static bool DEBUG = Point_of_Sale_Client.Properties.Settings.Default.DEBUG;

        private DispatcherTimer timer;

        private Label count_down_label;

        private int countDown;

        public CreditCarddlg()
        {
            InitializeComponent();
            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(countDown_tick);
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Start();
            // Closing the window by any means, the title bar too, stops its timer.
            this.Closed += (s, e) => timer.Stop();

            count_down_label = lbl_CountDown;
            countDown = 20;
            count_down_label.Content = "Scan Credit Card Now ... " + countDown;
        }

        private void countDown_tick(Object sender, EventArgs e)
        {
            // Only ticks from this window's own timer move the count.
            if (sender == this.timer)
            {
                countDown--;
                count_down_label.Content = "Scan Credit Card Now ... " + countDown;
                // The label goes 20, 19 … 0, then shows -1 on the tick that closes the window,
                // about 21 seconds after opening.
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
            this.Close();
        }
    }
}
