/*
 * Holds a ten-step day schedule as parallel string arrays of duration, temperature and humidity,
 * plus a use flag per step, all indexed 0 to 9 and shared by reference through get-only
 * properties; edits to elements are announced only when Update is called.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    public class Schedule_DayTempHumi10StepsModel : BaseNotifyPropertyChanged
    {
        public string[] Durations
        {
            get
            {
                return _durations;
            }
        }
        private string[] _durations = new string[10];

        public string[] Temps
        {
            get
            {
                return _temps;
            }
        }
        private string[] _temps = new string[10];

        public string[] Humis
        {
            get
            {
                return _humis;
            }
        }
        private string[] _humis = new string[10];

        public bool[] UseSteps
        {
            get { return _useSteps; }
        }
        private bool[] _useSteps = new bool[10];

        public void Update()
        {
            NotifyPropertyChanged("");
        }
    }
}
