using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the model of the heat storage tank view: pumps and run
    /// state. The view keeps it as its "model" resource; each setter raises a change notification for
    /// its own property when the value differs.
    /// </summary>
    public class ESSHeatStorageTankV100Model : BaseViewModel
    {
        private string _mainPump;
        private bool _runMainPump;
        private string _runState;
        private bool _runSubPump;
        private string _subPump;

        public string MainPump
        {
            get { return _mainPump; }
            set
            {
                if (_mainPump != value)
                {
                    _mainPump = value;
                    NotifyPropertyChanged("MainPump");
                }
            }
        }

        public bool RunMainPump
        {
            get { return _runMainPump; }
            set
            {
                if (_runMainPump != value)
                {
                    _runMainPump = value;
                    NotifyPropertyChanged("RunMainPump");
                }
            }
        }

        public string RunState
        {
            get { return _runState; }
            set
            {
                if (_runState != value)
                {
                    _runState = value;
                    NotifyPropertyChanged("RunState");
                }
            }
        }

        public bool RunSubPump
        {
            get { return _runSubPump; }
            set
            {
                if (_runSubPump != value)
                {
                    _runSubPump = value;
                    NotifyPropertyChanged("RunSubPump");
                }
            }
        }

        public string SubPump
        {
            get { return _subPump; }
            set
            {
                if (_subPump != value)
                {
                    _subPump = value;
                    NotifyPropertyChanged("SubPump");
                }
            }
        }

        /// <summary>
        /// Called once the caller has set all values of a poll: refreshes every binding together
        /// (an empty property name means all properties to WPF).
        /// </summary>
        public void ModelDataUpdate()
        {
            NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Back to the state of a new model: no values, everything off.
        /// </summary>
        public void Init()
        {
            _mainPump = null;
            _runMainPump = false;
            _runState = null;
            _runSubPump = false;
            _subPump = null;
            NotifyPropertyChanged(string.Empty);
        }
    }
}
