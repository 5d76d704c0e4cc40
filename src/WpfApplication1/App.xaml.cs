/*
 * WPF application class; this partial declaration adds a handler method for exceptions left
 * unhandled on the dispatcher thread.
 */
using System.Windows;
using Point_of_Sale_Client;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
       private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            
        }
    }
}
