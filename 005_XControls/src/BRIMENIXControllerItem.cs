using System;

namespace XControls
{
    /// <summary>
    /// Item of the BRIMENIX panel: six readings as in ControllerItemSizeUp, the tile border colour
    /// and the border colours of the three sensor readings, which mark the control sensor in use.
    /// Colours are text a brush converter reads, e.g. "Cyan" or "#FFB347".
    /// </summary>
    public class BRIMENIXControllerItem : ControllerItemSizeUp
    {
        private string _borderColor;
        private string _raBorderColor;
        private string _indoorUpperBorderColor;
        private string _indoorLowerBorderColor;

        public BRIMENIXControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            string value5Name, string value5Current,
            string value6Name, string value6Current,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, value6Name, value6Current,
                  bWarning, bConnected, bRunning)
        {
        }

        public string IsBarderCollor
        {
            get { return _borderColor; }
            set { _borderColor = value; OnPropertyChanged("IsBarderCollor"); }
        }

        public string IsRABarderCollor
        {
            get { return _raBorderColor; }
            set { _raBorderColor = value; OnPropertyChanged("IsRABarderCollor"); }
        }

        public string IsIndoorUpperBarderCollor
        {
            get { return _indoorUpperBorderColor; }
            set { _indoorUpperBorderColor = value; OnPropertyChanged("IsIndoorUpperBarderCollor"); }
        }

        public string IsIndoorLowerBarderCollor
        {
            get { return _indoorLowerBorderColor; }
            set { _indoorLowerBorderColor = value; OnPropertyChanged("IsIndoorLowerBarderCollor"); }
        }
    }
}
