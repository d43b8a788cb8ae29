using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Dorlario heat pump V1.0.8 (base of the V1.2.0 model): the nine
    /// readings the realtime graph plots (registers 231-233 and 218-223, signed tenths, as the
    /// handler's measurement items give them), the controller clock (registers 200 hour and 201
    /// minute, the order SetClock writes) and the defrost time (register 280, minutes).
    /// </summary>
    public class DV_HPDDC470DorlarioV108Model : DetailViewModelBase
    {
        public double CashcadeTemp { get; set; }
        public double RoomTemp { get; set; }
        public double DefrostTemp { get; set; }
        public double HighTempHP { get; set; }
        public double HighTempLP { get; set; }
        public double LowTempHP { get; set; }
        public double LowTempLP { get; set; }
        public double HighTempDischarge { get; set; }
        public double LowTempDischarge { get; set; }

        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Setting_DefrostTime { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Hour = CalAddress.mGetConverterAddrToInt16(data, 200);
            Minute = CalAddress.mGetConverterAddrToInt16(data, 201);

            HighTempHP = CalAddress.mGetConverterAddrToInt16(data, 218) * 0.1;
            HighTempLP = CalAddress.mGetConverterAddrToInt16(data, 219) * 0.1;
            LowTempHP = CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1;
            LowTempLP = CalAddress.mGetConverterAddrToInt16(data, 221) * 0.1;
            HighTempDischarge = CalAddress.mGetConverterAddrToInt16(data, 222) * 0.1;
            LowTempDischarge = CalAddress.mGetConverterAddrToInt16(data, 223) * 0.1;

            CashcadeTemp = CalAddress.mGetConverterAddrToInt16(data, 231) * 0.1;
            RoomTemp = CalAddress.mGetConverterAddrToInt16(data, 232) * 0.1;
            DefrostTemp = CalAddress.mGetConverterAddrToInt16(data, 233) * 0.1;

            Setting_DefrostTime = CalAddress.mGetConverterAddrToInt16(data, 280);

            OnPropertyChanged("");
        }

        public void Init()
        {
            CashcadeTemp = 0;
            RoomTemp = 0;
            DefrostTemp = 0;
            HighTempHP = 0;
            HighTempLP = 0;
            LowTempHP = 0;
            LowTempLP = 0;
            HighTempDischarge = 0;
            LowTempDischarge = 0;
            Hour = 0;
            Minute = 0;
            Setting_DefrostTime = 0;

            OnPropertyChanged("");
        }
    }
}
