/*
 * Holds an integer opening rate for binding, and calls NotifyPropertyChanged("OpeningRate") on
 * every set.
 */
namespace HVACControlLibrary
{
    public class Damper4Model : BaseViewModel
    {
        private int _opening_rate = 0;

        public int OpeningRate
        {
            get { return _opening_rate; }
            set { _opening_rate = value; NotifyPropertyChanged("OpeningRate"); } 
        }
    }
}
