/*
 * Base class for view models that raises PropertyChanged for a named property, so bindings to that
 * property refresh.
 */
using System.ComponentModel;

namespace SilverlightShopping.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // A null or empty name is rejected rather than raised.
            if (string.IsNullOrEmpty(propertyName))
                throw new System.ArgumentException("propertyName");

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
