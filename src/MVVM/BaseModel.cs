/*
 * Raises PropertyChanged for view models; CallerMemberName fills in the calling property's name,
 * so setters call it with no argument.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MVVM
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
