using System.ComponentModel;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: base of the control models (CoolingCompModel, Damper4Model, ViewModels.*Model,
    /// Facilities.CoolingAirDryerModel). Their setters call NotifyPropertyChanged with the property's name.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
