/*
 * Holds the schedule of one digital output for data binding: a number, a name, an on/off flag and
 * a set of time ranges keyed by index. AddTimeRange creates or updates a range, and
 * MergeStartHourMin and MergeFinishHourMin pack a range's hour and minute into one integer. The
 * ModifySchedule command does no work itself; it raises OnModifySchedule with the model as sender
 * so that a listener can handle editing.
 */
using System.Collections.Generic;
using System.Windows.Input;

using MVVMBase.Command;
using MVVMBase.ViewModel;
namespace XProtocol.SetupWindows.DOControl.Models
{
    /// <summary>
    /// Property setters raise a change notification only when the value actually differs.
    /// </summary>
    public class DOScheduleModel : ViewModelBase
    {
        int _Number;
        string _DOName;
        bool _IsScheduleOn;
        /// <summary>
        /// Keyed by a caller-chosen index, so indexes need not be contiguous or start at zero.
        /// </summary>
        Dictionary<int, DOScheduleTimeRangeModel> _TimeRanges;
        ICommand _ModifySchedule;

        public int Number
        {
            get { return _Number; }
            set
            {
                if(_Number != value)
                {
                    _Number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        public string DOName
        {
            get { return _DOName; }
            set
            {
                if(_DOName != value)
                {
                    _DOName = value;
                    OnPropertyChanged("DOName");
                }
            }
        }

        public bool IsScheduleOn
        {
            get { return _IsScheduleOn; }
            set
            {
                if(_IsScheduleOn != value)
                {
                    _IsScheduleOn = value;
                    OnPropertyChanged("IsScheduleOn");
                }
            }
        }

        /// <summary>
        /// Read-only reference, but callers can still add to or remove from the dictionary
        /// directly, and doing so raises no notification.
        /// </summary>
        public Dictionary<int, DOScheduleTimeRangeModel> TimeRanges
        {
            get{ return _TimeRanges; }
        }

        public delegate void ModifyScheduleEventHandler(object sender);
        public event ModifyScheduleEventHandler OnModifySchedule;

        public ICommand ModifySchedule
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return _ModifySchedule != null ? _ModifySchedule : _ModifySchedule = new AppCommand(Modify);
            }
        }

        void Modify(object obj)
        {
            // When no handler is subscribed, running the command does nothing.
            if (OnModifySchedule != null)
                OnModifySchedule(this);
        }

       

        /// <summary>
        /// Assigns the backing fields directly, so no change notifications are raised during
        /// construction.
        /// </summary>
        public DOScheduleModel(int number,string doName, bool isScheduleOn)
        {
            _Number = number;
            _DOName = doName;
            _IsScheduleOn = isScheduleOn;
            _TimeRanges = new Dictionary<int, DOScheduleTimeRangeModel>();
        }

        public void AddTimeRange(int index, int start_hour,int start_min,int fin_hour, int fin_min)
        {
            // An existing index is updated in place, so bindings to that range object see the
            // change through its own notifications; a new index adds a new range object.
            if (_TimeRanges.ContainsKey(index) == true)
            {
                _TimeRanges[index].StartHour = start_hour;
                _TimeRanges[index].StartMin = start_min;
                _TimeRanges[index].FinHour = fin_hour;
                _TimeRanges[index].FinMin = fin_min;
            }
            else
            {
                _TimeRanges.Add(index, new DOScheduleTimeRangeModel(start_hour, start_min, fin_hour, fin_min));
            }
            
        }

        public int MergeStartHourMin(int index)
        {
            // Packs the hour into the high byte and the minute into the low byte: 7:30 gives (7 <<
            // 8) | 30 = 1822 (0x071E); a minute above 255 would overlap the hour bits, and an
            // index not in the dictionary throws KeyNotFoundException.
            return (_TimeRanges[index].StartHour << 8) | _TimeRanges[index].StartMin;
        }

        public int MergeFinishHourMin(int index)
        {
            return (_TimeRanges[index].FinHour << 8) | _TimeRanges[index].FinMin;
        }
    }

    /// <summary>
    /// Unlike DOScheduleModel, these setters raise a notification on every assignment, even when
    /// the value is unchanged.
    /// </summary>
    public class DOScheduleTimeRangeModel : ViewModelBase
    {
        int _StartHour;
        int _StartMin;
        int _FinHour;
        int _FinMin;

        public int StartHour
        {
            get { return _StartHour; }
            set
            {
                _StartHour = value;
                OnPropertyChanged("StartHour");
            }
        }

        public int StartMin
        {
            get { return _StartMin; }
            set
            {
                _StartMin = value;
                OnPropertyChanged("StartMin");
            }
        }

        public int FinHour
        {
            get { return _FinHour; }
            set
            {
                _FinHour = value;
                OnPropertyChanged("FinHour");
            }
        }

        public int FinMin
        {
            get { return _FinMin; }
            set
            {
                _FinMin = value;
                OnPropertyChanged("FinMin");
            }
        }

        public DOScheduleTimeRangeModel(int start_hour, int start_min, int fin_hour, int fin_min)
        {
            _StartHour = start_hour;
            _StartMin = start_min;
            _FinHour = fin_hour;
            _FinMin = fin_min;
        }
    }
}
