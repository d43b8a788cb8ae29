using System;

namespace XControls
{
    /// <summary>
    /// Heat pump item: five readings (1 to 4 in ControllerItem, 5 in ControllerItemSizeUp) and the
    /// run mode shown as text.
    /// </summary>
    public class CalneZoControllerItem : ControllerItemSizeUp
    {
        private string _runMode;

        public CalneZoControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            string value5Name, string value5Current,
            int nShowValueCount,
            string runMode,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, string.Empty, string.Empty,
                  bWarning, bConnected, bRunning)
        {
            _runMode = runMode;
        }

        public string RunMode
        {
            get { return _runMode; }
            set { _runMode = value; OnPropertyChanged("RunMode"); }
        }

        /// <summary>
        /// The run mode is a reading too: it is cleared with the others when replies stop.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
            RunMode = string.Empty;
        }
    }
}
