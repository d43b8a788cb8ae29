/*
 * Holds run and show flags for a fan view, and each setter calls NotifyPropertyChanged with its
 * property name even when the value does not change.
 */
namespace HVACControlLibrary.ViewModels
{
    public class FanModel : BaseViewModel
    {
        private bool _run = false;
        private bool _show;

        public bool IsRun
        {
            get { return _run; }
            set { _run = value; NotifyPropertyChanged("IsRun"); }
        }

        public bool IsShow
        {
            get { return _show; }
            set { _show = value; NotifyPropertyChanged("IsShow"); }
        }
    }
}
