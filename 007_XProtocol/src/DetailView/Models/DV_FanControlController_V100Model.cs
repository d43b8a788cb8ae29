/*
 * Decodes one controller register buffer into the control temperature, two fan outputs, two
 * channel-enable flags and four packed hour and minute pairs for a fan control detail view. Update
 * overwrites all of them and Init zeroes them, each ending with a single change notification.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the fan control controller V1.0.0: control temperature (register
    /// 213, signed tenths), fan outputs AO01/AO02 (registers 210/211, %) and channel use
    /// (registers 222/236, 0 unused), as the handler reads them; the on/off times of channel 1
    /// (registers 234/235) and channel 2 (248/249), hour in the high byte and minute in the low
    /// byte, the way the time setup writes them.
    /// </summary>
    public class DV_FanControlController_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Stored in tenths: raw 235 shows 23.5.
        /// </summary>
        public double ControlTemperature { get; set; }
        /// <summary>
        /// Unlike the temperature, the fan outputs are taken without scaling.
        /// </summary>
        public double AO01 { get; set; }
        public double AO02 { get; set; }
        /// <summary>
        /// Any nonzero raw value counts as in use.
        /// </summary>
        public bool Ch1used { get; set; }
        public bool Ch2used { get; set; }

        public byte DefrostStepStartHour1 { get; set; }
        public byte DefrostStepStartMin1 { get; set; }
        public byte DefrostStepStartHour2 { get; set; }
        public byte DefrostStepStartMin2 { get; set; }
        public byte DefrostStepStartHour3 { get; set; }
        public byte DefrostStepStartMin3 { get; set; }
        public byte DefrostStepStartHour4 { get; set; }
        public byte DefrostStepStartMin4 { get; set; }

        public void Update(byte[] data)
        {
            // Null or empty input keeps the old values and raises no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            ControlTemperature = CalAddress.mGetConverterAddrToInt16(data, 213) * 0.1;
            AO01 = CalAddress.mGetConverterAddrToInt16(data, 210);
            AO02 = CalAddress.mGetConverterAddrToInt16(data, 211);
            // Read unsigned, so only an exact zero means unused.
            Ch1used = CalAddress.mGetConverterAddrToUInt16(data, 222) != 0;
            Ch2used = CalAddress.mGetConverterAddrToUInt16(data, 236) != 0;

            // The hour sits in the high byte and the minute in the low byte: raw 0x0A1E gives hour
            // 10, minute 30. No check holds the hour below 24 or the minute below 60.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 234);
            // Steps 1 and 3 come from channel 1's on and off registers, 234 and 235. Steps 2 and 4
            // come from channel 2's 248 and 249, so the step number alternates between channels.
            DefrostStepStartHour1 = (byte)((value & 0xFF00) >> 8);
            DefrostStepStartMin1 = (byte)(value & 0x00FF);
            value = CalAddress.mGetConverterAddrToUInt16(data, 235);
            DefrostStepStartHour3 = (byte)((value & 0xFF00) >> 8);
            DefrostStepStartMin3 = (byte)(value & 0x00FF);
            value = CalAddress.mGetConverterAddrToUInt16(data, 248);
            DefrostStepStartHour2 = (byte)((value & 0xFF00) >> 8);
            DefrostStepStartMin2 = (byte)(value & 0x00FF);
            value = CalAddress.mGetConverterAddrToUInt16(data, 249);
            DefrostStepStartHour4 = (byte)((value & 0xFF00) >> 8);
            DefrostStepStartMin4 = (byte)(value & 0x00FF);

            OnPropertyChanged("");
        }

        public void Init()
        {
            // Every property Update writes is cleared here, so the view shows zero times and
            // unused channels until the next buffer arrives.
            ControlTemperature = 0;
            AO01 = 0;
            AO02 = 0;
            Ch1used = false;
            Ch2used = false;
            DefrostStepStartHour1 = 0;
            DefrostStepStartMin1 = 0;
            DefrostStepStartHour2 = 0;
            DefrostStepStartMin2 = 0;
            DefrostStepStartHour3 = 0;
            DefrostStepStartMin3 = 0;
            DefrostStepStartHour4 = 0;
            DefrostStepStartMin4 = 0;

            OnPropertyChanged("");
        }
    }
}
