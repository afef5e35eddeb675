/*
 * Base class that raises INotifyPropertyChanged events; derived classes call OnPropertyChanged
 * with the changed property's name.
 */
using System.ComponentModel;

namespace ZALMERA.Common
{
    public class CommonBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising when no handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
