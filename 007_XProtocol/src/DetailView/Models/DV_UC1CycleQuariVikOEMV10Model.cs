using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the QuariVik OEM 1-cycle unit cooler V1.0: Update reads the defrost
    /// flag (register 218 bit 1, as the handler reads it). The handler gives no register for the
    /// outputs or the door, so those stay at their defaults. IsShowSystemMessage is the blink
    /// flag the view's timer flips.
    /// </summary>
    public class DV_UC1CycleQuariVikOEMV10Model : DetailViewModelBase
    {
        private bool _isShowSystemMessage;
        public bool IsShowSystemMessage
        {
            get { return _isShowSystemMessage; }
            set { _isShowSystemMessage = value; OnPropertyChanged("IsShowSystemMessage"); }
        }

        public bool System_Defrost { get; set; }
        public bool System_DoorOpen { get; set; }
        public bool Output_Defrost { get; set; }
        public bool Output_RoomHeater { get; set; }
        public bool Output_SV { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_Fan { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            var runInfo = CalAddress.mGetConverterAddrToUInt16(data, 218);
            System_Defrost = (runInfo & 0x0002) > 0;

            OnPropertyChanged("");
        }

        public void Init()
        {
            System_Defrost = false;
            System_DoorOpen = false;
            Output_Defrost = false;
            Output_RoomHeater = false;
            Output_SV = false;
            Output_Comp = false;
            Output_Fan = false;

            OnPropertyChanged("");
        }
    }
}
