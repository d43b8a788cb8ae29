// Our own MVVM base: the view models raise PropertyChanged by property name through OnPropertyChanged.
using System.ComponentModel;

namespace MVVMBase.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
