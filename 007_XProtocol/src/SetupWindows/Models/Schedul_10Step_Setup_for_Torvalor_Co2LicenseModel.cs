/*
 * Holds a ten-step schedule as parallel arrays indexed by step, 0 to 9: run time, temperature,
 * humidity, CO2, lamp and humidifier output and waiting times as strings, and a use flag per step.
 * Each array is created once and returned by reference from a get-only property, so callers fill
 * its elements in place. Writing an element raises no notification, so callers call Update
 * afterwards.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    public class Schedul_10Step_Setup_for_Torvalor_Co2LicenseModel : BaseNotifyPropertyChanged
    {
        public string[] RunTime
        {
            get { return _runtime; }
        }
        private string[] _runtime = new string[10];

        public string[] Temps
        {
            get { return _temps; }
        }
        private string[] _temps = new string[10];

        public string[] Humis
        {
            get { return _humis; }
        }
        private string[] _humis = new string[10];

        public string[] Co2
        {
            get { return _co2; }
        }
        private string[] _co2 = new string[10];

        public string[] LampOutputTime
        {
            get { return _lampOutputTime; }
        }
        private string[] _lampOutputTime = new string[10];

        public string[] LampWaitingTime
        {
            get { return _lampWaitingTime; }
        }
        private string[] _lampWaitingTime = new string[10];

        public string[] HumiOutputTime
        {
            get { return _humiOutputTime; }
        }
        private string[] _humiOutputTime = new string[10];

        public string[] HumiWaitingTime
        {
            get { return _humiWaitingTime; }
        }
        private string[] _humiWaitingTime = new string[10];

        public bool[] UseSteps
        {
            get { return _useSteps; }
        }
        private bool[] _useSteps = new bool[10];

        /// <summary>
        /// Passes an empty property name, which by the INotifyPropertyChanged convention tells
        /// listeners that every property may have changed, because the arrays never report edits to
        /// their own elements.
        /// </summary>
        public void Update()
        {
            NotifyPropertyChanged("");
        }
    }
}
