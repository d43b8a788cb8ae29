/*
 * Serves one eight-sensor temperature controller model: it turns raw status bytes into running and
 * warning flags, alarm text and per-sensor display values, and builds trend, Excel and printed
 * reports from the same eight readings. Most methods read the controller's sensor-name dictionary
 * stored under the "MC8PT" key of additional_List, so InitAdditionalData or SetAdditionalData must
 * run before them, or the indexer throws KeyNotFoundException. Trend data follows a fixed cycle:
 * TrendDataLogging is called once per sample to grow per-sensor max, min, sum and count, then
 * SummaryTrendData turns those into records for addresses 209 to 216 and clears the buffer. The
 * same 209 to 216 addresses key the daily log arrays used by the Excel and print methods. One
 * shared instance is handed out by Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using XControls;
using OfficeOpenXml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OfficeOpenXml.Style;
using System.Drawing;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Keeps no per-controller state of its own; everything per controller lives on the Controller
    /// passed into each call, so the one shared instance can serve every controller of this model.
    /// </summary>
    public class PT_NMC8PT_V200 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread doing the unlocked null check in Instance() sees a
        /// fully published instance rather than a stale null.
        /// </summary>
        private static volatile PT_NMC8PT_V200 _instance = null;
        /// <summary>
        /// Lock object used only while the shared instance is first created.
        /// </summary>
        private static object syncRoot = new object();
        #region - Singleton -

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the lock makes sure only one thread runs the constructor.
        /// </summary>
        public static PT_NMC8PT_V200 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock, because another thread may have created the
                    // instance between the outer check and taking the lock.
                    if (_instance == null)
                    {
                        _instance = new PT_NMC8PT_V200();
                    }
                }
            }
            return _instance;
        }

        #endregion

        #region - IProcessProtocolData Members -

        /// <summary>
        /// Builds the log text for a setting change at a register address, in the form "itemName
        /// &lt;changed&gt; : value+unit" or "itemName &lt;changed&gt; : &lt;unused&gt;". Any
        /// address not listed in the three case groups, 0x108 for example, matches no case and
        /// returns String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, Double value)
        {
            String rtnStr = String.Empty;
            // The three groups differ only in which value means "unused": at or below -1001,
            // never, or exactly zero.
            switch (address)
            {
                case 0xF6:   // MC_SRC1_TYPE
                case 0xF7:   // MC_SRC2_TYPE
                case 0xF8:   // MC_SRC3_TYPE
                case 0xF9:   // MC_SRC4_TYPE
                case 0xFA:   // MC_SRC5_TYPE
                case 0xFB:   // MC_SRC6_TYPE
                case 0xFC:   // MC_SRC7_TYPE
                case 0xFD:   // MC_SRC8_TYPE
                case 0xFE:   // MC_ROOM_STAT_LOGIC
                case 0xFF:   // GN_LOCAL_TEMP_UNIT
                case 0x100:  // GN_AVE_TYPE
                case 0x101:  // GN_MC_SS_AVE_LOGIC
                case 0x102:  // GN_MC_SL_AVE_LOGIC
                case 0x103:  // GN_MC_SR_AVE_LOGIC
                case 0x104:  // GN_MC_ETC_AVE_LOGIC
                case 0x105:  // GN_INDEX_FS                 
                    // Values of -1001 or lower are shown as the "unused" text instead of a number;
                    // for example address 0xF6 with value -1001 gives "name <changed> : <unused>",
                    // while value 3 with unit "" gives "name <changed> : 3".
                    if (value <= -1001)
                        rtnStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rtnStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Setpoints are always shown as number plus unit, so no value here is treated as
                // "unused".
                case 0xEE:  // GN_LS1_SETPOINT
                case 0xEF:  // GN_LS2_SETPOINT
                case 0xF0:  // GN_LS3_SETPOINT
                case 0xF1:  // GN_LS4_SETPOINT
                case 0xF2:  // GN_LS5_SETPOINT
                case 0xF3:  // GN_LS6_SETPOINT
                case 0xF4:  // GN_LS7_SETPOINT
                case 0xF5:  // GN_LS8_SETPOINT
                    rtnStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xEC:   // GN_AVE_LOGIC
                case 0x106:  // STRT_WEATH_ON
                case 0x107:  // STRT_WEATH_OFF ~
                case 0x109:  // STRT_HH_ON2
                case 0x10A:  // STRT_HH_OFF2
                    // In this group, zero is the "unused" marker; value 0 at address 0x106 gives
                    // the unused text, and any other value, negatives included, is printed with
                    // its unit.
                    if (value == 0)
                        rtnStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rtnStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return rtnStr;
        }

        /// <summary>
        /// Rebuilds the alarm list from a status byte array and returns how many alarms it found,
        /// or -1 when items is null. Keys are fixed per alarm: 0-7 high temperature for S1-S8, 8-15
        /// low temperature, 16-23 sensor alarm, and 24-25 the two DI warnings. data must reach at
        /// least offset 0x46.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, String> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the fixed keys can be added with Add without a duplicate-key
            // exception on repeated calls.
            items.Clear();

            // Sensor display names; throws KeyNotFoundException if the "MC8PT" entry was never set
            // up.
            Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);
            UInt16 WarningAddress;

            // Each bit of byte 0x44 is paired with one sensor, lowest bit for S1, and produces a
            // message using the alarm_high_temper text.
            WarningAddress = 0x44;
            // The temperature shown is recent_data[9 + n] scaled by 0.1; for example
            // recent_data[9] = 235 gives "S1 name <high text>, 23.5℃". data[0x44] = 0x05 adds keys
            // 0 and 2, for S1 and S3.
            if ((data[WarningAddress] & 0x01) > 0) items.Add(0, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S1"], Res2Str("alarm_high_temper"), controller.recent_data[9] * 0.1));
            if ((data[WarningAddress] & 0x02) > 0) items.Add(1, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S2"], Res2Str("alarm_high_temper"), controller.recent_data[10] * 0.1));
            if ((data[WarningAddress] & 0x04) > 0) items.Add(2, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S3"], Res2Str("alarm_high_temper"), controller.recent_data[11] * 0.1));
            if ((data[WarningAddress] & 0x08) > 0) items.Add(3, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S4"], Res2Str("alarm_high_temper"), controller.recent_data[12] * 0.1));
            if ((data[WarningAddress] & 0x10) > 0) items.Add(4, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S5"], Res2Str("alarm_high_temper"), controller.recent_data[13] * 0.1));
            if ((data[WarningAddress] & 0x20) > 0) items.Add(5, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S6"], Res2Str("alarm_high_temper"), controller.recent_data[14] * 0.1));
            if ((data[WarningAddress] & 0x40) > 0) items.Add(6, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S7"], Res2Str("alarm_high_temper"), controller.recent_data[15] * 0.1));
            if ((data[WarningAddress] & 0x80) > 0) items.Add(7, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S8"], Res2Str("alarm_high_temper"), controller.recent_data[16] * 0.1));


            // Byte 0x43 uses the same bit-to-sensor layout and the same recent_data readings, but
            // with the alarm_low_temper text and keys offset by 8.
            WarningAddress = 0x43;
            if ((data[WarningAddress] & 0x01) > 0) items.Add(8, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S1"], Res2Str("alarm_low_temper"), controller.recent_data[9] * 0.1));
            if ((data[WarningAddress] & 0x02) > 0) items.Add(9, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S2"], Res2Str("alarm_low_temper"), controller.recent_data[10] * 0.1));
            if ((data[WarningAddress] & 0x04) > 0) items.Add(10, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S3"], Res2Str("alarm_low_temper"), controller.recent_data[11] * 0.1));
            if ((data[WarningAddress] & 0x08) > 0) items.Add(11, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S4"], Res2Str("alarm_low_temper"), controller.recent_data[12] * 0.1));
            if ((data[WarningAddress] & 0x10) > 0) items.Add(12, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S5"], Res2Str("alarm_low_temper"), controller.recent_data[13] * 0.1));
            if ((data[WarningAddress] & 0x20) > 0) items.Add(13, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S6"], Res2Str("alarm_low_temper"), controller.recent_data[14] * 0.1));
            if ((data[WarningAddress] & 0x40) > 0) items.Add(14, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S7"], Res2Str("alarm_low_temper"), controller.recent_data[15] * 0.1));
            if ((data[WarningAddress] & 0x80) > 0) items.Add(15, string.Format("{0} {1}, {2:F1}℃", tmpDevices["S8"], Res2Str("alarm_low_temper"), controller.recent_data[16] * 0.1));


            // Byte 0x46 gives one sensor-alarm bit per sensor; these messages carry no
            // temperature, only the sensor name and a fixed text.
            WarningAddress = 0x46;
            if ((data[WarningAddress] & 0x01) > 0) items.Add(16, string.Format("{0} {1}", tmpDevices["S1"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x02) > 0) items.Add(17, string.Format("{0} {1}", tmpDevices["S2"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x04) > 0) items.Add(18, string.Format("{0} {1}", tmpDevices["S3"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x08) > 0) items.Add(19, string.Format("{0} {1}", tmpDevices["S4"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x10) > 0) items.Add(20, string.Format("{0} {1}", tmpDevices["S5"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x20) > 0) items.Add(21, string.Format("{0} {1}", tmpDevices["S6"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x40) > 0) items.Add(22, string.Format("{0} {1}", tmpDevices["S7"], " sensor_alarm"));
            if ((data[WarningAddress] & 0x80) > 0) items.Add(23, string.Format("{0} {1}", tmpDevices["S8"], " sensor_alarm"));


            // Only the two top bits of byte 0x45 are turned into messages, for DI1 and DI2; other
            // bits of this byte add nothing here.
            WarningAddress = 0x45;
            if ((data[WarningAddress] & 0x40) > 0) items.Add(24, string.Format("DI1 {0}", Res2Str("warning")));
            if ((data[WarningAddress] & 0x80) > 0) items.Add(25, string.Format("DI2 {0}", Res2Str("warning")));
            // The count equals the number of set bits among the checked positions, so 0 means no
            // listed alarm is active.
            return items.Count();
        }

        /// <summary>
        /// Reads bit 0x02 of byte 0x42; every other bit of that byte is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            if ((data[0x42] & 0x02) > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// True when any of bytes 0x43 to 0x46 is nonzero. It tests whole bytes, so a bit of 0x45
        /// other than 0x40 or 0x80 also counts here, even though CheckWarningData lists nothing for
        /// it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            if (data[0x43] > 0 || data[0x44] > 0 || data[0x45] > 0 || data[0x46] > 0) //mc8pt
                return true;
            else
                return false;

        }



        /// <summary>
        /// Adds one sample per enabled sensor to controller.loggingDataForStatus[0..7], which
        /// SummaryTrendData later reads. The enable mask is recent_data[0x25], bit n for sensor
        /// n+1, and the reading is recent_data[9 + n] times 0.1. It is meant to be called
        /// repeatedly between two SummaryTrendData calls.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            Double doubleValue;

            // Sensor 1: bit 0x01 of the mask enables it, and its reading comes from
            // recent_data[9].
            if ((controller.recent_data[0x25] & 0x01) > 0)
            {
                doubleValue = controller.recent_data[9] * 0.1;
                // A count of zero means a new run, so max, min and sum are seeded from this sample
                // and any older values are dropped rather than compared.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = doubleValue;
                    controller.loggingDataForStatus[0].min = doubleValue;
                    controller.loggingDataForStatus[0].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = doubleValue;

                    // Example: samples 20.0 then 22.0 leave max 22.0, min 20.0, sum 42.0 and count
                    // 2, which SummaryTrendData turns into an average of 21.0.
                    controller.loggingDataForStatus[0].sum += doubleValue;
                }
                // When the enable bit is clear, the else branch sets count to 0, so a sensor
                // switched off and back on starts a fresh run instead of joining its earlier
                // samples.
                controller.loggingDataForStatus[0].count++;

            }
            else
                controller.loggingDataForStatus[0].count = 0;





            // Sensor 2: mask bit 0x02, reading from recent_data[10], accumulated into slot 1 with
            // the same seed, compare and reset rules.
            if ((controller.recent_data[0x25] & 0x02) > 0)
            {
                doubleValue = controller.recent_data[10] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = doubleValue;
                    controller.loggingDataForStatus[1].min = doubleValue;
                    controller.loggingDataForStatus[1].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = doubleValue;

                    controller.loggingDataForStatus[1].sum += doubleValue;
                }
                controller.loggingDataForStatus[1].count++;

            }
            else
                controller.loggingDataForStatus[1].count = 0;




            // Sensor 3: mask bit 0x04, reading from recent_data[11], slot 2.
            if ((controller.recent_data[0x25] & 0x04) > 0)
            {
                doubleValue = controller.recent_data[11] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = doubleValue;
                    controller.loggingDataForStatus[2].min = doubleValue;
                    controller.loggingDataForStatus[2].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = doubleValue;

                    controller.loggingDataForStatus[2].sum += doubleValue;
                }
                controller.loggingDataForStatus[2].count++;

            }
            else
                controller.loggingDataForStatus[2].count = 0;



            // Sensor 4: mask bit 0x08, reading from recent_data[12], slot 3.
            if ((controller.recent_data[0x25] & 0x08) > 0)
            {
                doubleValue = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = doubleValue;
                    controller.loggingDataForStatus[3].min = doubleValue;
                    controller.loggingDataForStatus[3].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = doubleValue;

                    controller.loggingDataForStatus[3].sum += doubleValue;
                }
                controller.loggingDataForStatus[3].count++;

            }
            else
                controller.loggingDataForStatus[3].count = 0;









            // Sensor 5: mask bit 0x10, reading from recent_data[13], slot 4.
            if ((controller.recent_data[0x25] & 0x10) > 0)
            {
                doubleValue = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = doubleValue;
                    controller.loggingDataForStatus[4].min = doubleValue;
                    controller.loggingDataForStatus[4].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = doubleValue;

                    controller.loggingDataForStatus[4].sum += doubleValue;
                }
                controller.loggingDataForStatus[4].count++;

            }
            else
                controller.loggingDataForStatus[4].count = 0;




            // Sensor 6: mask bit 0x20, reading from recent_data[14], slot 5.
            if ((controller.recent_data[0x25] & 0x20) > 0)
            {
                doubleValue = controller.recent_data[14] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = doubleValue;
                    controller.loggingDataForStatus[5].min = doubleValue;
                    controller.loggingDataForStatus[5].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = doubleValue;

                    controller.loggingDataForStatus[5].sum += doubleValue;
                }
                controller.loggingDataForStatus[5].count++;

            }
            else
                controller.loggingDataForStatus[5].count = 0;




            // Sensor 7: mask bit 0x40, reading from recent_data[15], slot 6.
            if ((controller.recent_data[0x25] & 0x40) > 0)
            {
                doubleValue = controller.recent_data[15] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = doubleValue;
                    controller.loggingDataForStatus[6].min = doubleValue;
                    controller.loggingDataForStatus[6].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = doubleValue;

                    controller.loggingDataForStatus[6].sum += doubleValue;
                }
                controller.loggingDataForStatus[6].count++;

            }
            else
                controller.loggingDataForStatus[6].count = 0;




            // Sensor 8: mask bit 0x80, reading from recent_data[16], slot 7.
            if ((controller.recent_data[0x25] & 0x80) > 0)
            {
                doubleValue = controller.recent_data[16] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = doubleValue;
                    controller.loggingDataForStatus[7].min = doubleValue;
                    controller.loggingDataForStatus[7].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = doubleValue;

                    if (doubleValue < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = doubleValue;

                    controller.loggingDataForStatus[7].sum += doubleValue;
                }
                controller.loggingDataForStatus[7].count++;

            }
            else
                controller.loggingDataForStatus[7].count = 0;

        }

        /// <summary>
        /// Turns the accumulated slots into one trend record per sensor that has at least one
        /// sample, then clears the buffer and restarts the interval clock. A sensor with count 0
        /// adds no record, so the result can hold anywhere from zero to eight items. A second call
        /// with no logging in between finds what ClearLoggingBuffer left behind.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {

            Double getMax = 0;
            Double getMin = 0;
            Double getAvg = 0;

            TrendLogItems trendLog = new TrendLogItems(controller);

            // The count test also prevents dividing by zero when the average is computed.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                getMax = controller.loggingDataForStatus[0].max;
                // Math.Round with one digit uses the default midpoint rule (to even), so a value
                // exactly halfway between two tenths goes to the even neighbour.
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[0].min;
                getMin = Math.Round(getMin, 1);

                // Average is sum divided by count; for example sum 42.0 over 2 samples gives 21.0.
                getAvg = (Double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                getAvg = Math.Round(getAvg, 1);


                // Slot n is written under address 209 + n, the same address that
                // GetTrendDataItemAddress, ExcelExportTemplate and the daily report use for that
                // sensor. The arguments go in max, avg, min order.
                trendLog.AddTrendItem(209, getMax, getAvg, getMin, 0, false);
            }

            // Slots 1 to 7 repeat the same steps under addresses 210 to 216.
            if (controller.loggingDataForStatus[1].count > 0)
            {
                getMax = controller.loggingDataForStatus[1].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[1].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(210, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                getMax = controller.loggingDataForStatus[2].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[2].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(211, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                getMax = controller.loggingDataForStatus[3].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[3].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(212, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                getMax = controller.loggingDataForStatus[4].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[4].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(213, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                getMax = controller.loggingDataForStatus[5].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[5].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(214, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                getMax = controller.loggingDataForStatus[6].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[6].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(215, getMax, getAvg, getMin, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                getMax = controller.loggingDataForStatus[7].max;
                getMax = Math.Round(getMax, 1);

                getMin = controller.loggingDataForStatus[7].min;
                getMin = Math.Round(getMin, 1);

                getAvg = (Double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                getAvg = Math.Round(getAvg, 1);


                trendLog.AddTrendItem(216, getMax, getAvg, getMin, 0, false);
            }

            // The buffer is cleared only after all eight slots are read, so the reads above must
            // stay before this call.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging interval, taken after the summary is built.
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }

     
        /// <summary>
        /// Writes this controller's block of the daily Excel report, starting at column datum and
        /// running eight columns to the right. It draws the layout first and then the values,
        /// because the value cells sit inside the bordered area drawn by the layout step.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout and data helpers return early when the worksheet is null; the layout
                // also stops on a null controller, and the data on a null log.
                ExcelBaseLayoutForMC8PTDaily(worksheet, datum, controller);
                ExcelPrintDataForMC8PTDaily(worksheet, datum, log);
                // Moves the shared column cursor past this controller's eight sensor columns, so
                // the next controller's block starts right after it; for example datum 3 becomes
                // 11.
                datum += 8;
            }
            catch
            {
                // Any exception makes the call return false and leaves datum unchanged, so a
                // caller that keeps going will draw the next block over the same columns.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Trend export columns for sensors 1-8. They use addresses 209-216, the same as daily
        /// logging.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
                        // Column titles come from the sensor-name dictionary; the "MC8PT" entry
                        // must already exist.
                        Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);
            ExcelTrendGroup tempTrendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                new ExcelTrenditems(tmpDevices["S1"],209) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S2"],210) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S3"],211) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S4"],212) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S5"],213) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S6"],214) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S7"],215) {horizontalWidth=10},
                    new ExcelTrenditems(tmpDevices["S8"],216) {horizontalWidth=10}
            });
            return tempTrendGroup;
        }
        /// <summary>
        /// Draws the frame for one controller in columns datum to datum+7: the controller name
        /// merged across row 4, one sensor name per column merged over rows 5-6, an outer thin
        /// border down to the last record row, and dotted inner lines. datum is a column number,
        /// since GetAddress takes the row first and the column second.
        /// </summary>
        private void ExcelBaseLayoutForMC8PTDaily(ExcelWorksheet ws, int datum, Controller controller)
        {
            // Nothing is drawn without a worksheet or a controller, and this check happens before
            // the sensor-name dictionary is read.
            if (ws == null)
                return;

            if (controller == null)
                return;

            Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);
            int index = 0;
            String location = String.Empty;

            // Example: datum 3 gives index 10, and the merged range is row 4, columns 3 to 10
            // ("C4:J4"), holding the controller name.
            index = datum + 7;
            location = ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            // Each sensor name fills one column over rows 5 and 6, starting at column datum for S1
            // and moving one column right for each next sensor.
            index = datum;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S1"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S2"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S3"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S4"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S5"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S6"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S7"]);

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmpDevices["S8"]);

            // Thin border around the whole block, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last data row, since data starts at
            // row 7.
            index = datum + 7;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, index),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index),
                ExcelBorderStyle.Thin);

            // Thin top and bottom lines around the two header rows, so the names are set apart
            // from the name row above and the data below.
            index = datum + 7;
            location = ExcelCellBase.GetAddress(5, datum, 6, index);
            ws.Cells[location].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[location].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right borders only on the first seven columns, datum to datum+6; the eighth
            // column's right edge is already covered by the outer thin border.
            index = datum;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            index += 1;
            location = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[location].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // index ends up holding datum + 7 again, the last column of the block.
            index = Convert.ToChar(datum + 7);
            // Dotted lines under each record row except the last one, whose bottom edge is the
            // thin outer border; rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5 get one.
            for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; iLoop++)
            {
                location = ExcelCellBase.GetAddress(iLoop + 7, datum, iLoop + 7, index);
                ws.Cells[location].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;

            }
        }

        /// <summary>
        /// Fills the data cells under the frame drawn by ExcelBaseLayoutForMC8PTDaily: address 209
        /// + n goes to column datum + n, and record i goes to row 7 + i. Only each record's avg is
        /// written. A missing address or a null array leaves that column empty, and each array must
        /// have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForMC8PTDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            int index = 0;
            String location = String.Empty;



            // Column datum holds sensor 1 (address 209); each later block moves one column right.
            index = datum;
            if (logValues.ContainsKey(209))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(209, out logValue))
                {
                    if (logValue != null)
                    {
                        // Records whose bSet is false are skipped, so gaps in the day stay as
                        // blank cells instead of zeros.
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                // Example: datum 3 and iLoop 0 give row 7, column 3 ("C7").
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }

            // Sensor 2 (address 210) in the next column; the blocks below go on up to sensor 8
            // (address 216) in column datum + 7.
            index += 1;
            if (logValues.ContainsKey(210))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(210, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }

            index += 1;
            if (logValues.ContainsKey(211))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(211, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }


            index += 1;
            if (logValues.ContainsKey(212))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(212, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }

            index += 1;
            if (logValues.ContainsKey(213))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }


            index += 1;
            if (logValues.ContainsKey(214))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }


            index += 1;
            if (logValues.ContainsKey(215))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(215, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }


            index += 1;
            if (logValues.ContainsKey(216))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(216, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logValue[iLoop].bSet)
                            {
                                location = ExcelCellBase.GetAddress(iLoop + 7, index);
                                SetExcelText(ws, location, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[iLoop].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the eight sensor display names in S1 to S8 order and returns 8, or -1
        /// when items is null. List position n matches GetTrendDataItemAddress(n).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);

            // The order here must stay matched with the index-to-address mapping below; for
            // example position 3 is S4, which maps to 212.
            items.Add(tmpDevices["S1"]);
            items.Add(tmpDevices["S2"]);
            items.Add(tmpDevices["S3"]);
            items.Add(tmpDevices["S4"]);
            items.Add(tmpDevices["S5"]);
            items.Add(tmpDevices["S6"]);
            items.Add(tmpDevices["S7"]);
            items.Add(tmpDevices["S8"]);

            return items.Count;
        }

        /// <summary>
        /// Maps a trend list index 0-7 to addresses 209-216, in the same order as
        /// GetTrendDataItems; for example index 0 gives 209 and index 7 gives 216.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index outside 0-7 keeps this 0xFFFF result.
            UInt16 address = 0xFFFF;

            if (index == 0)
                address = 209;
            else if (index == 1)
                address = 210;
            else if (index == 2)
                address = 211;
            else if (index == 3)
                address = 212;
            else if (index == 4)
                address = 213;
            else if (index == 5)
                address = 214;
            else if (index == 6)
                address = 215;
            else if (index == 7)
                address = 216;
            return address;
        }


        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(Byte id, int index)
        {
            int count = GetPollingDataCount();
            if (count <= 0 || (index < 0 || index >= count))
                return null;

            byte[] packet = null;

            return packet;
        }

        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (packet == null)
                return false;

            if (controller == null)
                return false;

            return false;
        }

        /// <summary>
        /// Eight columns of 50 pixels each, matching the column offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws one controller's page section: a 30-pixel name row, a 20-pixel row of sensor
        /// names, a 20-pixel row of "measure" labels, then one data column per sensor drawn by
        /// PrintLogDataItem for addresses 209-216. Column n starts at leftOffset + 50·n; for
        /// example leftOffset 10 puts S8 at x = 360.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing starts 70 pixels down; the rows below move topOffset down by their own
            // heights, 30 + 20 + 20, so data starts at 140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);


            // The controller name spans the full page width from GetPrintPageWidth, centred.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter); topOffset += 30;


            // sensor names
            DrawTextWithRect(tmpDevices["S1"], g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            // Each sensor name sits in a 50×20 box, 50 pixels right of the one before it, so the
            // eight boxes fill the 400-pixel width.
            DrawTextWithRect(tmpDevices["S2"], g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S3"], g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S4"], g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S5"], g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S6"], g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S7"], g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(tmpDevices["S8"], g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;


            // One "measure" label under each sensor-name box, in the time font.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Data
            int startLineOffset = topOffset;
            // All data columns start at the same topOffset; only leftOffset changes, so the column
            // for address 209 + n lines up under sensor name n.
            PrintLogDataItem(g, 209, logValues, leftOffset, topOffset, false, PageNo);

            // leftOffset is the method's own parameter copy, so moving it 50 pixels per column
            // does not change the caller's value.
            leftOffset += 50;
            PrintLogDataItem(g, 210, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Creates the detail view for this controller and calls InitializeUI before handing it
        /// back, so callers get a view that is ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_NMC8PT_V200(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Builds the list item with the current sensor names and "0℃" placeholders for every
        /// reading; the real values arrive later through UpdateUIForControllerItem. The other
        /// numeric and boolean arguments are passed as fixed values.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {


            Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List["MC8PT"]);
            return new MC8PTControllerItem(controller.ConverterID, controller.ID, controller.Name,tmpDevices["S1"],"0℃",tmpDevices["S2"], "0℃", tmpDevices["S3"], "0℃", tmpDevices["S4"], "0℃", 4, tmpDevices["S5"], "0℃", tmpDevices["S6"], "0℃", tmpDevices["S7"], "0℃", tmpDevices["S8"], "0℃",false, false, false);
        }


        /// <summary>
        /// Items of any other type are ignored; for this item type, InitDataForNoReply is called
        /// when the controller did not answer.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            MC8PTControllerItem controllerItem = item as MC8PTControllerItem;
            if (controllerItem != null)
            {
                controllerItem.InitDataForNoReply();
            }

        }

        /// <summary>
        /// Copies one status packet into the list item: each sensor's text, its visibility flag and
        /// the overall status flags. Sensor n's reading is a signed 16-bit value at offsets 0x15 +
        /// 2n (high byte) and 0x16 + 2n (low byte), scaled by 0.1. Items of other types are
        /// ignored.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item1, Controller controller, Byte[] packet)
        {
            MC8PTControllerItem item = item1 as MC8PTControllerItem;

            if (item == null)
                return;

            // One two-byte buffer is reused for all eight sensors, each time with both bytes
            // overwritten before it is converted.
            Byte[] dummys = new byte[2];
            Int16 dummy = 0;
            Double val = 0;

            // value 1
            if ((packet[0x4E] & 0x01) == 0 || (packet[0x46] & 0x01) > 0)
            {
                // Sensor 1 shows "-" when its bit 0x01 in byte 0x4E is clear, or when its
                // sensor-alarm bit in byte 0x46 is set, the same byte CheckWarningData reads for
                // sensor alarms.
                item.Value1Current = "-";
            }
            else
            {

                // The bytes are swapped into the buffer because BitConverter reads the first byte
                // as the low byte on a little-endian host; for example packet[0x15] = 0x00 and
                // packet[0x16] = 0xEB give 235, shown as 23.5℃, while 0xFF, 0x9C gives -100, shown
                // as -10℃.
                dummys[0] = packet[0x16];
                dummys[1] = packet[0x15];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value1Current = val.ToString() + "℃";
            }

            // value 2
            if ((packet[0x4E] & 0x02) == 0 || (packet[0x46] & 0x02) > 0)
            {
                // Sensor 2 uses bit 0x02 of the same two bytes and its reading at offsets 0x17
                // (high) and 0x18 (low).
                item.Value2Current = "-";
            }
            else
            {

                dummys[0] = packet[0x18];
                dummys[1] = packet[0x17];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value2Current = val.ToString() + "℃";
            }

            // value 3
            if ((packet[0x4E] & 0x04) == 0 || (packet[0x46] & 0x04) > 0)
            {
                // Sensor 3: bit 0x04, reading at 0x19 (high) and 0x1A (low).
                item.Value3Current = "-";
            }
            else
            {

                dummys[0] = packet[0x1A];
                dummys[1] = packet[0x19];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value3Current = val.ToString() + "℃";
            }

            // value 4
            if ((packet[0x4E] & 0x08) == 0 || (packet[0x46] & 0x08) > 0)
            {
                // Sensor 4: bit 0x08, reading at 0x1B (high) and 0x1C (low).
                item.Value4Current = "-";
            }
            else
            {

                dummys[0] = packet[0x1C];
                dummys[1] = packet[0x1B];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value4Current = val.ToString() + "℃";
            }


            // value 5
            if ((packet[0x4E] & 0x10) == 0 || (packet[0x46] & 0x10) > 0)
            {
                // Sensor 5: bit 0x10, reading at 0x1D (high) and 0x1E (low).
                item.Value5Current = "-";
            }
            else
            {

                dummys[0] = packet[0x1E];
                dummys[1] = packet[0x1D];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value5Current = val.ToString() + "℃";
            }

            // value 6
            if ((packet[0x4E] & 0x20) == 0 || (packet[0x46] & 0x20) > 0)
            {
                // Sensor 6: bit 0x20, reading at 0x1F (high) and 0x20 (low).
                item.Value6Current = "-";
            }
            else
            {

                dummys[0] = packet[0x20];
                dummys[1] = packet[0x1F];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value6Current = val.ToString() + "℃";
            }

            // value 7
            if ((packet[0x4E] & 0x40) == 0 || (packet[0x46] & 0x40) > 0)
            {
                // Sensor 7: bit 0x40, reading at 0x21 (high) and 0x22 (low).
                item.Value7Current = "-";
            }
            else
            {

                dummys[0] = packet[0x22];
                dummys[1] = packet[0x21];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value7Current = val.ToString() + "℃";
            }

            // value 8
            if ((packet[0x4E] & 0x80) == 0 || (packet[0x46] & 0x80) > 0)
            {
                // Sensor 8: bit 0x80, reading at 0x23 (high) and 0x24 (low).
                item.Value8Current = "-";
            }
            else
            {

                dummys[0] = packet[0x24];
                dummys[1] = packet[0x23];

                dummy = BitConverter.ToInt16(dummys, 0);
                val = (double)dummy * 0.1;
                item.Value8Current = val.ToString() + "℃";
            }




            // Visibility uses only byte 0x4E, so a sensor in sensor alarm stays visible and shows
            // "-", while a sensor whose bit is clear is hidden.
            item.IsShowValue1 = (packet[0x4E] & 0x01) > 0 ? true : false;
            item.IsShowValue2 = (packet[0x4E] & 0x02) > 0 ? true : false;
            item.IsShowValue3 = (packet[0x4E] & 0x04) > 0 ? true : false;
            item.IsShowValue4 = (packet[0x4E] & 0x08) > 0 ? true : false;

            item.IsShowValue5 = (packet[0x4E] & 0x10) > 0 ? true : false;
            item.IsShowValue6 = (packet[0x4E] & 0x20) > 0 ? true : false;
            item.IsShowValue7 = (packet[0x4E] & 0x40) > 0 ? true : false;
            item.IsShowValue8 = (packet[0x4E] & 0x80) > 0 ? true : false;


            // Running and warning come from the controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set unconditionally, since a packet was received; the no-reply path goes through
            // NoReplyForControllerItem instead.
            item.IsConnected = true;

        }

        /// <summary>
        /// Floor-plan updates are passed on unchanged to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        //MC8PT
        #region - Additional Infos -
        public override void InitAdditionalData(Controller controller)
        {
            // Default names for all eight keys, S1 to S8, that the rest of this class indexes;
            // they are stored under "MC8PT" through UpdateDictionaryValue.
            Dictionary<String, String> tmpDevices = new Dictionary<string, string>();
            tmpDevices.Add("S1", "Sensor1 Name");
            tmpDevices.Add("S2", "Sensor2 Name");
            tmpDevices.Add("S3", "Sensor3 Name");
            tmpDevices.Add("S4", "Sensor4 Name");
            tmpDevices.Add("S5", "Sensor5 Name");
            tmpDevices.Add("S6", "Sensor6 Name");
            tmpDevices.Add("S7", "Sensor7 Name");
            tmpDevices.Add("S8", "Sensor8 Name");
            UpdateDictionaryValue(controller.additional_List, "MC8PT", tmpDevices);
        }

       
        /// <summary>
        /// Only the "MC8PT" key is handled, and any other key is ignored. data must be a JSON
        /// object string with properties S1 to S8; JObject.GetValue returns null for a missing
        /// property, and the ToString call on that null then throws.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            if (key == "MC8PT")
            {
                // Parsed before anything is changed, so malformed JSON throws while the stored
                // names are still intact.
                JObject jsonObject = JObject.Parse((String)data);
                Dictionary<String, String> tmpDevices;

                // An existing dictionary is changed in place, so anything that already holds a
                // reference to it sees the new names.
                if (controller.additional_List.ContainsKey(key))
                {
                    tmpDevices = (Dictionary<String, String>)(controller.additional_List[key]);
                    tmpDevices["S1"] = jsonObject.GetValue("S1").ToString();
                    tmpDevices["S2"] = jsonObject.GetValue("S2").ToString();
                    tmpDevices["S3"] = jsonObject.GetValue("S3").ToString();
                    tmpDevices["S4"] = jsonObject.GetValue("S4").ToString();
                    tmpDevices["S5"] = jsonObject.GetValue("S5").ToString();
                    tmpDevices["S6"] = jsonObject.GetValue("S6").ToString();
                    tmpDevices["S7"] = jsonObject.GetValue("S7").ToString();
                    tmpDevices["S8"] = jsonObject.GetValue("S8").ToString();
                }
                else
                {
                    // With no existing entry, a fresh dictionary is built from the JSON and stored
                    // under the key.
                    tmpDevices = new Dictionary<string, string>();
                    tmpDevices.Add("S1", jsonObject.GetValue("S1").ToString());
                    tmpDevices.Add("S2", jsonObject.GetValue("S2").ToString());
                    tmpDevices.Add("S3", jsonObject.GetValue("S3").ToString());
                    tmpDevices.Add("S4", jsonObject.GetValue("S4").ToString());
                    tmpDevices.Add("S5", jsonObject.GetValue("S5").ToString());
                    tmpDevices.Add("S6", jsonObject.GetValue("S6").ToString());
                    tmpDevices.Add("S7", jsonObject.GetValue("S7").ToString());
                    tmpDevices.Add("S8", jsonObject.GetValue("S8").ToString());
                    UpdateDictionaryValue(controller.additional_List, key, tmpDevices);
                }
            }
        }
       
        /// <summary>
        /// The reverse of SetAdditionalData: the eight names are written as compact JSON, for
        /// example {"S1":"Sensor1 Name",...,"S8":"Sensor8 Name"}, which SetAdditionalData can read
        /// back.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key == "MC8PT")
                {
                    Dictionary<String, String> tmpDevices = (Dictionary<String, String>)(controller.additional_List[key]);
                    JObject jsonObject = new JObject();
                    jsonObject.Add("S1", tmpDevices["S1"]);
                    jsonObject.Add("S2", tmpDevices["S2"]);
                    jsonObject.Add("S3", tmpDevices["S3"]);
                    jsonObject.Add("S4", tmpDevices["S4"]);
                    jsonObject.Add("S5", tmpDevices["S5"]);
                    jsonObject.Add("S6", tmpDevices["S6"]);
                    jsonObject.Add("S7", tmpDevices["S7"]);
                    jsonObject.Add("S8", tmpDevices["S8"]);
                    return jsonObject.ToString(Newtonsoft.Json.Formatting.None);
                }
            }
            // Returned for any key other than "MC8PT", and also when the controller has no entry
            // for the key.
            return String.Empty;
        }
        #endregion

        /// <summary>
        /// Starts or stops the controller by asking XProtocolManager to change a bit at register
        /// 0xED. The run_handling text and the "Run"/"Stop" labels are passed along with bRun.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xED, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Common.Controller controller)
        {
        }
        #endregion
    }
}
