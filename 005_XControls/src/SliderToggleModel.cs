/*
 * Stores one checked flag for a slider toggle and raises a change notification through the base
 * class only when the flag actually changes.
 */
namespace XControls
{
    class SliderToggleModel : BaseNotifyPropertyChanged
    {
        private bool _bChecked = false;

        public bool IsChecked
        {
            get { return _bChecked; }
            set
            {
                if(_bChecked != value)
                {
                    _bChecked = value;
                    NotifyPropertyChanged("IsChecked");
                }
            }
        }

        public SliderToggleModel()
        {

        }
    }
}
