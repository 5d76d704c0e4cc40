using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Point_of_Sale_Client
{
    /// <summary>
    /// Interaction logic for Printing.xaml
    /// </summary>
    public partial class Printing : Window
    {
        private DispatcherTimer timer;
        private int countDown;
        public Printing()
        {
            InitializeComponent();

            //Table on what the countDown integer does based on the timer:
            // Seconds      | Shows                    
            // 0 - 2          Printing.
            // 3 - 5          Printing..
            // 6 - 8          Printing...
            // 9 (restarts)   Printing...
            timer = new DispatcherTimer();
            timer.Tick +=new EventHandler(countDown_tick);
            // Ticks every second; the first tick comes a second after opening, so the XAML's
            // "Printing." shows until then.
            timer.Interval = new TimeSpan(0,0,1);

            countDown = 0;

            timer.Start();
            // Closing the window stops its timer, which would otherwise keep the closed window alive.
            this.Closed += (s, e) => timer.Stop();
        }


        // Handling the slowly appearing characters
        private void countDown_tick(object sender, EventArgs e)
        {
            // Only this window's timer drives the label.
            if(sender == timer)
            {
                if(countDown == 0 || countDown == 1 || countDown == 2)
                {
                    label1.Content = "Printing.";
                }
                else if( countDown == 3 || countDown == 4 || countDown == 5)
                {
                    label1.Content = "Printing..";
                }
                else if(countDown == 6 || countDown == 7 || countDown == 8)
                {
                    label1.Content = "Printing...";
                }
                else
                {
                    // This tick leaves the label as is and countDown ends at 1, so after the first
                    // pass "Printing." shows for 2 ticks, ".." for 3 and "..." for 4.
                    countDown = 0;
                }

                countDown++;
            }
        }


    }
}
