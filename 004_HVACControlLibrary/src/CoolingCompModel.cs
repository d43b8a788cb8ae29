/*
 * Holds one on/off flag for a view to bind to, and calls NotifyPropertyChanged on every set.
 */
namespace HVACControlLibrary
{
    public class CoolingCompModel : BaseViewModel
    {
        private bool _bOn = false;

        public bool IsOn
        {
            get { return _bOn; }
            set { _bOn = value; NotifyPropertyChanged("IsOn"); }
        }
    }
}
