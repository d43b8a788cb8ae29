/*
 * Reads the temperature, defrost state, defrost step, twelve packed step times and the AO1 type
 * from one controller register buffer and exposes them as properties for a detail view. The step
 * hours, minutes and formatted times live in three parallel arrays indexed by step, which the
 * numbered properties read. Update rewrites all of them, Init resets them, and both finish with
 * one change notification.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the GARTEVEX3301L V30. Update reads what the handler and the view's
    /// setup buttons give: the current temperature (214, signed tenths), defrosting (232 bit 0x40),
    /// the defrost step (0x0F1, 1 to 12), the twelve defrost step times (0x0F2 to 0x0FD, hour in
    /// the high byte and minute in the low byte, as the view's time setup writes them) and the AO1
    /// type (0x112: unused, record, cooling, heating). No file gives a register for the
    /// compressor, fan, solenoid valve, heater and defrost-heater outputs, so those stay false.
    /// </summary>
    public class DV_GARTEVEX3301LV30Model : DetailViewModelBase
    {
        /// <summary>
        /// Sizes the three step arrays and bounds both loops. Step i+1 comes from register 0x0F2 +
        /// i, so the 12 steps end at 0x0FD.
        /// </summary>
        private const int STEP_COUNT = 12;

        /// <summary>
        /// Parallel arrays: index i in each belongs to the same step. Before the first Init or
        /// Update, _stepTime holds nulls, so the time properties return null.
        /// </summary>
        private byte[] _stepHour = new byte[STEP_COUNT];
        private byte[] _stepMin = new byte[STEP_COUNT];
        private string[] _stepTime = new string[STEP_COUNT];

        public double CurrentTemper { get; set; }
        public bool SystemDifrost { get; set; }
        public int Defroststep { get; set; }
        public string AO1type { get; set; }

        /// <summary>
        /// Update never writes these flags; only Init touches them, setting them false.
        /// </summary>
        public bool OutputComp { get; set; }
        public bool OutputFan { get; set; }
        public bool OutputSV { get; set; }
        public bool OutputHeater { get; set; }
        public bool OutputDefheater { get; set; }

        /// <summary>
        /// Step n reads index n - 1. The properties are getter-only, so only Update and Init change
        /// them.
        /// </summary>
        public byte Defrostrunstep1hour { get { return _stepHour[0]; } }
        public byte Defrostrunstep1min { get { return _stepMin[0]; } }
        public string Defrostrunstep1time { get { return _stepTime[0]; } }
        public byte Defrostrunstep2hour { get { return _stepHour[1]; } }
        public byte Defrostrunstep2min { get { return _stepMin[1]; } }
        public string Defrostrunstep2time { get { return _stepTime[1]; } }
        public byte Defrostrunstep3hour { get { return _stepHour[2]; } }
        public byte Defrostrunstep3min { get { return _stepMin[2]; } }
        public string Defrostrunstep3time { get { return _stepTime[2]; } }
        public byte Defrostrunstep4hour { get { return _stepHour[3]; } }
        public byte Defrostrunstep4min { get { return _stepMin[3]; } }
        public string Defrostrunstep4time { get { return _stepTime[3]; } }
        public byte Defrostrunstep5hour { get { return _stepHour[4]; } }
        public byte Defrostrunstep5min { get { return _stepMin[4]; } }
        public string Defrostrunstep5time { get { return _stepTime[4]; } }
        public byte Defrostrunstep6hour { get { return _stepHour[5]; } }
        public byte Defrostrunstep6min { get { return _stepMin[5]; } }
        public string Defrostrunstep6time { get { return _stepTime[5]; } }
        public byte Defrostrunstep7hour { get { return _stepHour[6]; } }
        public byte Defrostrunstep7min { get { return _stepMin[6]; } }
        public string Defrostrunstep7time { get { return _stepTime[6]; } }
        public byte Defrostrunstep8hour { get { return _stepHour[7]; } }
        public byte Defrostrunstep8min { get { return _stepMin[7]; } }
        public string Defrostrunstep8time { get { return _stepTime[7]; } }
        public byte Defrostrunstep9hour { get { return _stepHour[8]; } }
        public byte Defrostrunstep9min { get { return _stepMin[8]; } }
        public string Defrostrunstep9time { get { return _stepTime[8]; } }
        public byte Defrostrunstep10hour { get { return _stepHour[9]; } }
        public byte Defrostrunstep10min { get { return _stepMin[9]; } }
        public string Defrostrunstep10time { get { return _stepTime[9]; } }
        public byte Defrostrunstep11hour { get { return _stepHour[10]; } }
        public byte Defrostrunstep11min { get { return _stepMin[10]; } }
        public string Defrostrunstep11time { get { return _stepTime[10]; } }
        public byte Defrostrunstep12hour { get { return _stepHour[11]; } }
        public byte Defrostrunstep12min { get { return _stepMin[11]; } }
        public string Defrostrunstep12time { get { return _stepTime[11]; } }

        public void Update(byte[] data)
        {
            // Null or empty input leaves all values unchanged and raises no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // Raw -35 shows -3.5.
            CurrentTemper = CalAddress.mGetConverterAddrToInt16(data, 214) * 0.1;
            // Only bit 0x40 matters: raw 0x0041 gives true and raw 0x0001 gives false.
            SystemDifrost = (CalAddress.mGetConverterAddrToUInt16(data, 232) & 0x40) > 0;
            // Taken as stored, with no check that it lies in 1 to 12.
            Defroststep = CalAddress.mGetConverterAddrToInt16(data, 0x0F1);

            for (int i = 0; i < STEP_COUNT; i++)
            {
                // Raw 0x0E1E gives hour 14 and minute 30, formatted as "14:30". D2 pads single
                // digits, so hour 7 and minute 5 become "07:05".
                _stepHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 0x0F2 + i);
                _stepMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 0x0F2 + i);
                _stepTime[i] = string.Format("{0:D2}:{1:D2}", _stepHour[i], _stepMin[i]);
            }

            // Any code other than 0 to 3 clears the text rather than keeping the previous one.
            switch (CalAddress.mGetConverterAddrToInt16(data, 0x112))
            {
                case 0: AO1type = Res2Str("unused"); break;
                case 1: AO1type = Res2Str("record"); break;
                case 2: AO1type = Res2Str("cooling"); break;
                case 3: AO1type = Res2Str("heating"); break;
                default: AO1type = string.Empty; break;
            }

            OnPropertyChanged("");
        }

        /// <summary>
        /// Step times become empty strings rather than "00:00", so the view shows blank times until
        /// the next Update.
        /// </summary>
        public void Init()
        {
            CurrentTemper = 0;
            SystemDifrost = false;
            Defroststep = 0;
            AO1type = string.Empty;
            OutputComp = false;
            OutputFan = false;
            OutputSV = false;
            OutputHeater = false;
            OutputDefheater = false;
            // Resets every step slot, so no hour, minute or text from an earlier buffer survives
            // Init.
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _stepHour[i] = 0;
                _stepMin[i] = 0;
                _stepTime[i] = string.Empty;
            }

            OnPropertyChanged("");
        }
    }
}
