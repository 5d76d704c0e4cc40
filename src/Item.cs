/*
 * Bindable record for one sale line: UPC, name, price and a tax flag. Each property setter stores
 * its value and then raises PropertyChanged with the property's name, so bound views refresh.
 * ToString gives a short UPC, price and name text used for console output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Point_of_Sale_Client
{
    public class Item : INotifyPropertyChanged
    {
        private string _UPC;
        private double _Price;
        private string _Name;
        private bool _Taxable;

        public string UPC
        {
            get { return _UPC; }
            set
            {
                // The event is raised on every set, even when the new value equals the old one.
                _UPC = value;
                NotifyPropertyChanged("UPC");
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public double Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                NotifyPropertyChanged("Price");
            }
        }

        public bool Taxable
        {
            get { return _Taxable; }
            set
            {
                _Taxable = value;
                NotifyPropertyChanged("Taxable");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override String ToString()
        {
            // Taxable is left out. An item with UPC "123", price 2.5 and name "Pen" gives "123 2.5
            // Pen", with the price in the current culture's number format.
            StringBuilder b = new StringBuilder(this.UPC);
            b.Append(" " + this.Price);
            b.Append(" " + this.Name);
            return b.ToString();
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            // The event field is null while nobody has subscribed, so it is raised only when a
            // handler exists.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
