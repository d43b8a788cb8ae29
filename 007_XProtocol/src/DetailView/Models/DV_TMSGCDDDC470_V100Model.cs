/*
 * Holds the readings one detail view shows: ten water temperatures decoded from a received
 * register block, plus two weekly use/start/finish schedules. Update converts fixed register words
 * to degrees by a factor of 0.1 and then raises a single change notification. Init zeroes every
 * property, schedules included, and notifies once the same way. The two methods share only the
 * properties themselves and can run in either order.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_TMSGCDDDC470_V100. Water temperatures as PT_TMSGCDDDC470_V100 logs them (tenths):
    /// hot water tanks 213..215, cold water tanks 216..218, heat pump hot water in/out 219/220,
    /// cold water in/out 223/224. No file gives a register for the FCU and floor heating weekly
    /// schedules, so those keep their defaults.
    /// </summary>
    public class DV_TMSGCDDDC470_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Degrees as decoded by Update, already scaled. These auto-properties raise no
        /// notification of their own, so a binding sees new values only through the
        /// OnPropertyChanged call that ends Update or Init.
        /// </summary>
        public double D_HotWaterTank1 { get; set; }
        public double D_HotWaterTank2 { get; set; }
        public double D_HotWaterTank3 { get; set; }
        public double D_ColdWaterTank1 { get; set; }
        public double D_ColdWaterTank2 { get; set; }
        public double D_ColdWaterTank3 { get; set; }
        public double D_HeatpumpHotWaterIn { get; set; }
        public double D_HeatpumpHotWaterOut { get; set; }
        public double D_HeatpumpColdWaterIn { get; set; }
        public double D_HeatpumpColdWaterOut { get; set; }

        /// <summary>
        /// Master flag for the FCU weekly schedule. Each day below has its own use flag plus start
        /// and finish hours, all plain values with no range check in this class.
        /// </summary>
        public bool FCUSchedule_Use { get; set; }
        public bool FCUSchedule_Use_Sunday { get; set; }
        public int FCUSchedule_Start_Hour_Sunday { get; set; }
        public int FCUSchedule_Fin_Hour_Sunday { get; set; }
        public bool FCUSchedule_Use_Monday { get; set; }
        public int FCUSchedule_Start_Hour_Monday { get; set; }
        public int FCUSchedule_Fin_Hour_Monday { get; set; }
        public bool FCUSchedule_Use_Tuesday { get; set; }
        public int FCUSchedule_Start_Hour_Tuesday { get; set; }
        public int FCUSchedule_Fin_Hour_Tuesday { get; set; }
        public bool FCUSchedule_Use_Wednesday { get; set; }
        public int FCUSchedule_Start_Hour_Wednesday { get; set; }
        public int FCUSchedule_Fin_Hour_Wednesday { get; set; }
        public bool FCUSchedule_Use_Thursday { get; set; }
        public int FCUSchedule_Start_Hour_Thursday { get; set; }
        public int FCUSchedule_Fin_Hour_Thursday { get; set; }
        public bool FCUSchedule_Use_Friday { get; set; }
        public int FCUSchedule_Start_Hour_Friday { get; set; }
        public int FCUSchedule_Fin_Hour_Friday { get; set; }
        public bool FCUSchedule_Use_Saturday { get; set; }
        public int FCUSchedule_Start_Hour_Saturday { get; set; }
        public int FCUSchedule_Fin_Hour_Saturday { get; set; }
        /// <summary>
        /// Same layout as the FCU block: a master flag, then per-day use, start and finish values
        /// for the floor schedule.
        /// </summary>
        public bool FloorSchedule_Use { get; set; }
        public bool FloorSchedule_Use_Sunday { get; set; }
        public int FloorSchedule_Start_Hour_Sunday { get; set; }
        public int FloorSchedule_Fin_Hour_Sunday { get; set; }
        public bool FloorSchedule_Use_Monday { get; set; }
        public int FloorSchedule_Start_Hour_Monday { get; set; }
        public int FloorSchedule_Fin_Hour_Monday { get; set; }
        public bool FloorSchedule_Use_Tuesday { get; set; }
        public int FloorSchedule_Start_Hour_Tuesday { get; set; }
        public int FloorSchedule_Fin_Hour_Tuesday { get; set; }
        public bool FloorSchedule_Use_Wednesday { get; set; }
        public int FloorSchedule_Start_Hour_Wednesday { get; set; }
        public int FloorSchedule_Fin_Hour_Wednesday { get; set; }
        public bool FloorSchedule_Use_Thursday { get; set; }
        public int FloorSchedule_Start_Hour_Thursday { get; set; }
        public int FloorSchedule_Fin_Hour_Thursday { get; set; }
        public bool FloorSchedule_Use_Friday { get; set; }
        public int FloorSchedule_Start_Hour_Friday { get; set; }
        public int FloorSchedule_Fin_Hour_Friday { get; set; }
        public bool FloorSchedule_Use_Saturday { get; set; }
        public int FloorSchedule_Start_Hour_Saturday { get; set; }
        public int FloorSchedule_Fin_Hour_Saturday { get; set; }

        /// <summary>
        /// Decodes one received block by multiplying the converter's 16-bit result for each
        /// register number by 0.1. The block must reach register 224, the highest one read.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty block leaves every property at its last value and sends no
            // notification, so the view keeps showing the previous reading.
            if (data == null) return;
            if (data.Length == 0) return;

            // Example: a raw 235 at register 213 becomes 23.5, and a raw -50 becomes -5.0, because
            // the scaling is a plain multiplication of the signed result.
            D_HotWaterTank1 = CalAddress.mGetConverterAddrToInt16(data, 213) * 0.1;
            D_HotWaterTank2 = CalAddress.mGetConverterAddrToInt16(data, 214) * 0.1;
            D_HotWaterTank3 = CalAddress.mGetConverterAddrToInt16(data, 215) * 0.1;
            D_ColdWaterTank1 = CalAddress.mGetConverterAddrToInt16(data, 216) * 0.1;
            D_ColdWaterTank2 = CalAddress.mGetConverterAddrToInt16(data, 217) * 0.1;
            D_ColdWaterTank3 = CalAddress.mGetConverterAddrToInt16(data, 218) * 0.1;
            D_HeatpumpHotWaterIn = CalAddress.mGetConverterAddrToInt16(data, 219) * 0.1;
            D_HeatpumpHotWaterOut = CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1;
            // Registers 221 and 222, between the hot and cold water pairs, are not read here.
            D_HeatpumpColdWaterIn = CalAddress.mGetConverterAddrToInt16(data, 223) * 0.1;
            D_HeatpumpColdWaterOut = CalAddress.mGetConverterAddrToInt16(data, 224) * 0.1;
            // An empty property name is the INotifyPropertyChanged convention for "all
            // properties", so every binding refreshes once instead of once per field.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Puts every property back to zero or false, including both schedules, which Update never
        /// touches, and then notifies once.
        /// </summary>
        public void Init()
        {
            D_HotWaterTank1 = 0;
            D_HotWaterTank2 = 0;
            D_HotWaterTank3 = 0;
            D_ColdWaterTank1 = 0;
            D_ColdWaterTank2 = 0;
            D_ColdWaterTank3 = 0;
            D_HeatpumpHotWaterIn = 0;
            D_HeatpumpHotWaterOut = 0;
            D_HeatpumpColdWaterIn = 0;
            D_HeatpumpColdWaterOut = 0;
            // The schedule fields are reset only here. After Init they read as off, with start and
            // finish hours of 0, until something else assigns them.
            FCUSchedule_Use = false;
            FCUSchedule_Use_Sunday = false;
            FCUSchedule_Start_Hour_Sunday = 0;
            FCUSchedule_Fin_Hour_Sunday = 0;
            FCUSchedule_Use_Monday = false;
            FCUSchedule_Start_Hour_Monday = 0;
            FCUSchedule_Fin_Hour_Monday = 0;
            FCUSchedule_Use_Tuesday = false;
            FCUSchedule_Start_Hour_Tuesday = 0;
            FCUSchedule_Fin_Hour_Tuesday = 0;
            FCUSchedule_Use_Wednesday = false;
            FCUSchedule_Start_Hour_Wednesday = 0;
            FCUSchedule_Fin_Hour_Wednesday = 0;
            FCUSchedule_Use_Thursday = false;
            FCUSchedule_Start_Hour_Thursday = 0;
            FCUSchedule_Fin_Hour_Thursday = 0;
            FCUSchedule_Use_Friday = false;
            FCUSchedule_Start_Hour_Friday = 0;
            FCUSchedule_Fin_Hour_Friday = 0;
            FCUSchedule_Use_Saturday = false;
            FCUSchedule_Start_Hour_Saturday = 0;
            FCUSchedule_Fin_Hour_Saturday = 0;
            FloorSchedule_Use = false;
            FloorSchedule_Use_Sunday = false;
            FloorSchedule_Start_Hour_Sunday = 0;
            FloorSchedule_Fin_Hour_Sunday = 0;
            FloorSchedule_Use_Monday = false;
            FloorSchedule_Start_Hour_Monday = 0;
            FloorSchedule_Fin_Hour_Monday = 0;
            FloorSchedule_Use_Tuesday = false;
            FloorSchedule_Start_Hour_Tuesday = 0;
            FloorSchedule_Fin_Hour_Tuesday = 0;
            FloorSchedule_Use_Wednesday = false;
            FloorSchedule_Start_Hour_Wednesday = 0;
            FloorSchedule_Fin_Hour_Wednesday = 0;
            FloorSchedule_Use_Thursday = false;
            FloorSchedule_Start_Hour_Thursday = 0;
            FloorSchedule_Fin_Hour_Thursday = 0;
            FloorSchedule_Use_Friday = false;
            FloorSchedule_Start_Hour_Friday = 0;
            FloorSchedule_Fin_Hour_Friday = 0;
            FloorSchedule_Use_Saturday = false;
            FloorSchedule_Start_Hour_Saturday = 0;
            FloorSchedule_Fin_Hour_Saturday = 0;
            // A single notification after all the resets, so the view redraws once with the
            // cleared values.
            OnPropertyChanged("");
        }
    }
}
