/*
 * Converts three live readings from a controller register buffer into properties for a compressor
 * detail view, then raises one change notification. Init zeroes those readings and clears the
 * weekly schedule flags and times, which Update never writes. The schedule properties therefore
 * change only through their setters or Init.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_ElveviaSingleV800. Readings as PT_ElveviaSinglev800 reads them: 211 pressure
    /// (tenths of bar), 212 temperature (℃), 213 current (A), all signed. No file gives a register
    /// for the pressure limits or the weekly schedule, so those keep their defaults.
    /// </summary>
    public class DV_ElveviaSingleV800Model : DetailViewModelBase
    {
        /// <summary>
        /// Pressure in bar after scaling: raw 85 shows 8.5.
        /// </summary>
        public double dPressur { get; set; }
        public double dTemp { get; set; }
        public double dCurrent { get; set; }
        /// <summary>
        /// Update never sets these pressure limits, and Init does not reset them either; they keep
        /// whatever a setter gave them.
        /// </summary>
        public double iSetLowPressur { get; set; }
        public double iSetLowPressurMin { get; set; }
        public double iSetHighPressurMax { get; set; }
        /// <summary>
        /// Set only by Init or by outside code through the setters.
        /// </summary>
        public bool ScheduleUse { get; set; }
        public bool SunDayUse { get; set; }
        public int SunDayStartTime { get; set; }
        public int SunDayEndTime { get; set; }
        public bool MonDayUse { get; set; }
        public int MonDayStartTime { get; set; }
        public int MonDayEndTime { get; set; }
        public bool TuesDayUse { get; set; }
        public int TuesDayStartTime { get; set; }
        public int TuesDayEndTime { get; set; }
        public bool WndnesDayUse { get; set; }
        public int WndnesDayStartTime { get; set; }
        public int WndnesDayEndTime { get; set; }
        public bool ThursDayUse { get; set; }
        public int ThursDayStartTime { get; set; }
        public int ThursDayEndTime { get; set; }
        public bool FriDayUse { get; set; }
        public int FriDayStartTime { get; set; }
        public int FriDayEndTime { get; set; }
        public bool SaturDayUse { get; set; }
        public int SaturDayStartTime { get; set; }
        public int SaturDayEndTime { get; set; }

        public void Update(byte[] data)
        {
            // Null or empty input leaves the previous readings in place and sends no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            dPressur = CalAddress.mGetConverterAddrToInt16(data, 211) * 0.1;
            // Temperature and current are taken unscaled, so raw 25 means 25, unlike pressure.
            dTemp = CalAddress.mGetConverterAddrToInt16(data, 212);
            dCurrent = CalAddress.mGetConverterAddrToInt16(data, 213);
            // The empty name marks all properties as changed for the bound view.
            OnPropertyChanged("");
        }

        public void Init()
        {
            // The chained assignment sets all three readings to zero in one statement.
            dPressur = dTemp = dCurrent = 0;
            ScheduleUse = false;
            SunDayUse = false;
            SunDayStartTime = 0;
            SunDayEndTime = 0;
            MonDayUse = false;
            MonDayStartTime = 0;
            MonDayEndTime = 0;
            TuesDayUse = false;
            TuesDayStartTime = 0;
            TuesDayEndTime = 0;
            WndnesDayUse = false;
            WndnesDayStartTime = 0;
            WndnesDayEndTime = 0;
            ThursDayUse = false;
            ThursDayStartTime = 0;
            ThursDayEndTime = 0;
            FriDayUse = false;
            FriDayStartTime = 0;
            FriDayEndTime = 0;
            SaturDayUse = false;
            SaturDayStartTime = 0;
            SaturDayEndTime = 0;
            OnPropertyChanged("");
        }
    }
}
