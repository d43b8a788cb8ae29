/*
 * Turns register data from a refrigeration pack controller into everything the host application
 * shows, logs, prints and exports for that controller. The singleton's six MeasurementItem entries
 * in _mi, in constructor order, set the trend log slot indexes, graph items, Excel columns and
 * printed columns, so these paths all line up by position. Data comes in through five polling
 * requests whose replies CheckRecvData stitches into the controller buffer. The warning and
 * running checks, tile updates and trend logging then read words at register addresses given
 * relative to the 3000 base. The first trend item is read from different registers depending on
 * controller.recent_data[8].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Util;
using XProtocol.DetailView;

#pragma warning disable CS0165

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own: every Controller is passed in, so one shared
    /// instance serves all controllers of this type.
    /// </summary>
    class PT_Danfoss_AK_PC351 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so that the unlocked first null check in Instance sees a fully
        /// constructed object published by another thread.
        /// </summary>
        private static volatile PT_Danfoss_AK_PC351 _instance = null;
        private static object syncRoot = new object();
        public static PT_Danfoss_AK_PC351 Instance()
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // first check from each building an instance.
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_Danfoss_AK_PC351();
                }
            }
            return _instance;
        }
        #endregion

        #region Constructure
        /// <summary>
        /// The order of these entries is the slot order used everywhere else: TrendDataLogging
        /// writes slots 0 to 5 in this same address order (3016, 3020, 3027, 3029, 3126, 3124), and
        /// SummaryTrendData reads them back by list index.
        /// </summary>
        private PT_Danfoss_AK_PC351()
        {
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 3016, Name = "Control Factor", Unit = "", Multiply = 1.0 });
            _mi.Add(new MeasurementItem() { Address = 3020, Name = "Reference", Unit = "", Multiply = 1.0 });
            _mi.Add(new MeasurementItem() { Address = 3027, Name = "Po Pressure", Unit = "bar", Multiply = 1.0 });
            _mi.Add(new MeasurementItem() { Address = 3029, Name = "To Saturated temp.", Unit = "℃", Multiply = 1.0 });
            _mi.Add(new MeasurementItem() { Address = 3126, Name = "Pc Pressure", Unit = "bar", Multiply = 1.0 });
            _mi.Add(new MeasurementItem() { Address = 3124, Name = "Tc Saturated temp.", Unit = "℃", Multiply = 1.0 });
        }
        #endregion


        #region XProtocol에서 공통으로 호출함, 다른 함수처럼 수정하는게 아님
        /// <summary>
        /// Builds the log line for a written value by matching the register address; any address
        /// not listed falls to default and returns an empty string. Values looked up in the
        /// DetailView model tables are cast to int first, which truncates toward zero.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string logMessage = string.Empty;
            switch (address)
            {
            case 3003:  // refrigerant
                // Example: a write of 2.0 to 3003 logs the item name, the text Res2Str gives for
                // "changed", and whatever RefrigerantType returns for 2.
                logMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), DetailView.Models.DV_Danfoss_AK_PC351Model.RefrigerantType((int)value));
                break;
            case 3037:  // operating mode : compressor1
            case 3134:  // operating mode : compressor2
                // Only 0 and 1 have their own text; every other value, including negative ones, is
                // logged as AUTO.
                if (value == 0) // MAN
                    logMessage = string.Format("{0} {1} : MAN", itemName, Res2Str("changed"));
                else if (value == 1) // OFF
                    logMessage = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                else // AUTO
                    logMessage = string.Format("{0} {1} : AUTO", itemName, Res2Str("changed"));
                break;
            case 3039:  // Neutral zone
            case 3040:  // OD control limit
            case 3041:  // High capacity mode OD control limit
            case 3042:  // High capacity mode time setting
            case 3045:  // Minimum on time
            case 3046:  // Minimum off time 
            case 3047:  // Minimum time between starts
            case 3048:  // max pumpdown time
            case 3054:  // Additional neutral zone
            case 3058:  // min setpoint
            case 3059:  // max setpoint
            case 3060:  // Co-operation no. of compressors running
            case 3061:  // No compressor OD delay
            case 3070:  // Fan temperature difference
            case 3089:  // Comp1 safety cut out on time
            case 3090:  // Comp2 safety cut out on time
            case 3091:  // Comp3 safety cut out on time
            case 3092:  // Comp4 safety cut out on time
            case 3136:  // Neutral zone
            case 3137:  // OD control limit
            case 3138:  // High capacity mode OD control limit
            case 3139:  // High capacity mode time setting
            case 3140:  // Minimum on time
            case 3141:  // Minimum off time 
            case 3142:  // Minimum time between starts
            case 3143:  // max pumpdown time
            case 3164:  // min setpoint
            case 3165:  // max setpoint
            case 3166:  // Fan temperature difference
            case 3167:  // Comp1 safety cut out on time
            case 3168:  // Comp2 safety cut out on time
            case 3169:  // Comp3 safety cut out on time
            case 3173:  // Floating condensing proportional band
            case 3175:  // Cond. control proportional band
            case 3176:  // Cond. control integral time
                // Plain numeric settings print the raw value with default double formatting
                // followed directly by the unit, so value 4.5 and unit "K" give "...: 4.5K" with
                // no space.
                logMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                break;
            case 3049:  // C-LINE control mode
                // Zero shows as Custom; any other value is printed with no decimals, so 3.0 logs
                // as "3".
                if (value == 0)
                    logMessage = string.Format("{0} {1} : Custom", itemName, Res2Str("changed"));
                else
                    logMessage = string.Format("{0} {1} : {2:F0}", itemName, Res2Str("changed"), value);
                break;
            case 3055:  // Use additional neutral zone
                if (value == 0)
                    logMessage = string.Format("{0} {1} : No", itemName, Res2Str("changed"));
                else
                    logMessage = string.Format("{0} {1} : Yes", itemName, Res2Str("changed"));
                break;
            case 3062:  // Control sensor
                logMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), DetailView.Models.DV_Danfoss_AK_PC351Model.ControlSensor((int)value));
                break;
            case 3063:  // Operating mode
                logMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), DetailView.Models.DV_Danfoss_AK_PC351Model.CompressorMode((int)value));
                break;
            case 3149:  // OD control mode
                if (value == 0) // Setpoint
                    logMessage = string.Format("{0} {1} : Setpoint", itemName, Res2Str("changed"));
                else // Floating
                    logMessage = string.Format("{0} {1} : Floating", itemName, Res2Str("changed"));
                break;
            case 3153:  // Cond. control mode
                if (value == 0) // P-Band ctrl.
                    logMessage = string.Format("{0} {1} : P-band Ctrl", itemName, Res2Str("changed"));
                else // P-Band + I-time ctrl.
                    logMessage = string.Format("{0} {1} : PI Ctrl", itemName, Res2Str("changed"));
                break;
            case 3192:  // MOPD alarm priority
            case 3193:  // HP alarm priority
            case 3194:  // Comp alarm priority
            case 3195:  // General inverter alarm priority
            case 3201:  // TGT / high pressure alarm priority
            case 3202:  // TGT / low pressure alarm priority
                logMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), DetailView.Models.DV_Danfoss_AK_PC351Model.AlarmProirites((int)value));
                break;
            case 3198:  // LP alarm priority
            case 3199:  // COT alarm priority
            case 3200:  // SH alarm priority
                logMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), DetailView.Models.DV_Danfoss_AK_PC351Model.AlarmProiritesSuctionGroup((int)value));
                break;

            default:
                break;
            }
            return logMessage;
        }

        /// <summary>
        /// Reads three 16-bit status words (3211, 3212, 3213) and adds one text entry per set bit,
        /// with keys 0 to 42 running in check order. Within each word the bits are checked 8 to 15
        /// first and then 0 to 7, except that word 3211 skips bit 8 and word 3213 checks only bits
        /// 8, 9 and 11 to 15, then 0 to 4. Returns -1 for a null dictionary, otherwise the number
        /// of entries added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first means the dictionary holds only the current status; without it Add
            // would throw on a key left from a previous call.
            items.Clear();
            int nValue = CalAddress.mGetConverterAddrToUInt16(data, (ushort)3211, (ushort)3000);
            // Example: if word 3211 has only bits 9 and 0 set, the entries added are key 0
            // (standby) and key 7 (GA1 low temperature).
            if (((nValue >> 9) & 0x01) > 0) items.Add(0, "Standby mode (Main sw. OFF)");
            if (((nValue >> 10) & 0x01) > 0) items.Add(1, "Refrigerant not selected");
            if (((nValue >> 11) & 0x01) > 0) items.Add(2, "Pc sensor error");
            if (((nValue >> 12) & 0x01) > 0) items.Add(3, "Output in manual mode");
            if (((nValue >> 13) & 0x01) > 0) items.Add(4, "GA1 - High pressure alarm");
            if (((nValue >> 14) & 0x01) > 0) items.Add(5, "GA1 - Low pressure alarm");
            if (((nValue >> 15) & 0x01) > 0) items.Add(6, "GA1 - High temperature alarm");
            if (((nValue >> 0) & 0x01) > 0) items.Add(7, "GA1 - Low temperature alarm");
            if (((nValue >> 1) & 0x01) > 0) items.Add(8, "GA1 - Oil level alarm");
            if (((nValue >> 2) & 0x01) > 0) items.Add(9, "GA1 - Oil temperature alarm");
            if (((nValue >> 3) & 0x01) > 0) items.Add(10, "GA1 - Liquid level alarm");
            if (((nValue >> 4) & 0x01) > 0) items.Add(11, "GA1 - Leak detection alarm");
            if (((nValue >> 5) & 0x01) > 0) items.Add(12, "GA1 - Inverter fault");
            if (((nValue >> 6) & 0x01) > 0) items.Add(13, "Po/S4 Low suction pressure");
            if (((nValue >> 7) & 0x01) > 0) items.Add(14, "Po/S4 High suction pressure");
            
            nValue = CalAddress.mGetConverterAddrToUInt16(data, (ushort)3212, (ushort)3000);
            if (((nValue >> 8) & 0x01) > 0) items.Add(15, "LP safety switch cut out");
            if (((nValue >> 9) & 0x01) > 0) items.Add(16, "Comp. 1 high disch. temp");
            if (((nValue >> 10) & 0x01) > 0) items.Add(17, "Po sensor error");
            if (((nValue >> 11) & 0x01) > 0) items.Add(18, "S4 sensor error");
            if (((nValue >> 12) & 0x01) > 0) items.Add(19, "Compressor 1 safety cut out");
            if (((nValue >> 13) & 0x01) > 0) items.Add(20, "Compressor 2 safety cut out");
            if (((nValue >> 14) & 0x01) > 0) items.Add(21, "Compressor 3 safety cut out");
            if (((nValue >> 15) & 0x01) > 0) items.Add(22, "Compressor 4 safety cut out");
            if (((nValue >> 0) & 0x01) > 0) items.Add(23, "Compressor 1 disabled");
            if (((nValue >> 1) & 0x01) > 0) items.Add(24, "Compressor 2 disabled");
            if (((nValue >> 2) & 0x01) > 0) items.Add(25, "Compressor 3 disabled");
            if (((nValue >> 3) & 0x01) > 0) items.Add(26, "Compressor 4 disabled");
            if (((nValue >> 4) & 0x01) > 0) items.Add(27, "Common fan safety cut out");
            if (((nValue >> 5) & 0x01) > 0) items.Add(28, "Pc/S7 High cond. pressure");
            if (((nValue >> 6) & 0x01) > 0) items.Add(29, "HP safety switch cut out");
            if (((nValue >> 7) & 0x01) > 0) items.Add(30, "S7 sensor error");

            nValue = CalAddress.mGetConverterAddrToUInt16(data, (ushort)3213, (ushort)3000);
            if (((nValue >> 8) & 0x01) > 0) items.Add(31, "Sc3 sensor error");
            if (((nValue >> 9) & 0x01) > 0) items.Add(32, "Sd Comp. 1 sensor error");
            if (((nValue >> 11) & 0x01) > 0) items.Add(33, "GA2 - High pressure alarm");
            if (((nValue >> 12) & 0x01) > 0) items.Add(34, "GA2 - Low pressure alarm");
            if (((nValue >> 13) & 0x01) > 0) items.Add(35, "GA2 - High temperature alarm");
            if (((nValue >> 14) & 0x01) > 0) items.Add(36, "GA2 - Low temperature alarm");
            if (((nValue >> 15) & 0x01) > 0) items.Add(37, "GA2 - Oil level alarm");
            if (((nValue >> 0) & 0x01) > 0) items.Add(38, "GA2 - Oil temperature alarm");
            if (((nValue >> 1) & 0x01) > 0) items.Add(39, "GA2 - Liquid level alarm");
            if (((nValue >> 2) & 0x01) > 0) items.Add(40, "GA2 - Leak detection alarm");
            if (((nValue >> 3) & 0x01) > 0) items.Add(41, "GA2 - Inverter fault");
            if (((nValue >> 4) & 0x01) > 0) items.Add(42, "IO configuration error");

            return items.Count();
        }
        /// <summary>
        /// Reads the word at 3000 as signed and tests only its lowest bit, so a value of 1 or 3
        /// counts as running and 2 does not.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nValue = CalAddress.mGetConverterAddrToInt16(data, (ushort)3000, (ushort)3000);
            return (nValue & 0x01) > 0;
        }
        /// <summary>
        /// Any nonzero value in words 3212, 3213 or 3214 counts as a warning; the individual bits
        /// are not inspected here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return CalAddress.mGetConverterAddrToUInt16(data, (ushort)3212, (ushort)3000) > 0 ||
                CalAddress.mGetConverterAddrToUInt16(data, (ushort)3213, (ushort)3000) > 0 ||
                CalAddress.mGetConverterAddrToUInt16(data, (ushort)3214, (ushort)3000) > 0;
        }
        #endregion

        #region NOT NEED to modify those code
        /// <summary>
        /// Reads a float in ABCD byte order from data at the given register address, relative to
        /// start_addr.
        /// </summary>
        double FloatValue(byte[] data, int address, int start_addr)
        {
	        return CalAddress.mGetConverterAddrToFloatABCD(data, start_addr, address);
        }

        /// <summary>
        /// Folds one reading into the running min, max, sum and count for log slot idx_log. A value
        /// outside [min, max] sets count to 0, so the next good reading starts a fresh series.
        /// Example with range -999 to 999: readings 5, 7 give min 5, max 7, sum 12, count 2; then
        /// 1000 resets count to 0; then 3 restarts with min, max and sum 3 and count 1.
        /// </summary>
        void AccumTrendData(Controller controller, ushort address, ushort start_address, double min, double max, int idx_log)
        {
            double value = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, start_address, address);
            if (min > value || value > max)
            {
                controller.loggingDataForStatus[idx_log].count = 0;
                return;
            }

            // When count is 0 the old max, min and sum may be left from an earlier series, so they
            // are overwritten rather than compared.
            if (controller.loggingDataForStatus[idx_log].count == 0)
            {
                controller.loggingDataForStatus[idx_log].max = value;
                controller.loggingDataForStatus[idx_log].min = value;
                controller.loggingDataForStatus[idx_log].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[idx_log].max)
                    controller.loggingDataForStatus[idx_log].max = value;
                if (value < controller.loggingDataForStatus[idx_log].min)
                    controller.loggingDataForStatus[idx_log].min = value;
                controller.loggingDataForStatus[idx_log].sum += value;
            }
            controller.loggingDataForStatus[idx_log].count++;
        }

        #region HISTORY FUNCTION
        /// <summary>
        /// Called once per sample; fills log slots 0 to 5, which SummaryTrendData later reads by
        /// the same indexes.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // When recent_data[8] is 0, slots 0 and 1 are fed from 3018 and 3022 with the wide
            // -999 to 999 range. Otherwise they come from 3016 and 3020 with the -1 to 159 range,
            // the same ranges UpdateUIForControllerItem uses for the tile.
            bool NoP = controller.recent_data[8] == 0;
            if (NoP)
            {
                AccumTrendData(controller, 3018, 3000, -999.0, 999.0, 0);
                AccumTrendData(controller, 3022, 3000, -999.0, 999.0, 1);
            }
            else
            {
                AccumTrendData(controller, 3016, 3000, -1.0, 159.0, 0);
                AccumTrendData(controller, 3020, 3000, -1.0, 159.0, 1);
            }
            AccumTrendData(controller, 3027, 3000, -1.0, 159.0, 2);
            AccumTrendData(controller, 3029, 3000, -999.0, 999.0, 3);
            AccumTrendData(controller, 3126, 3000, -999.0, 999.0, 4);
            AccumTrendData(controller, 3124, 3000, -999.0, 999.0, 5);
        }

        /// <summary>
        /// Turns the accumulated slot statistics into one TrendLogItems, one StatTrendData call per
        /// _mi entry with the list index as slot index. It then clears the logging buffer and
        /// restarts the period clock, so each call closes one logging period; calling it twice in a
        /// row gives an empty second summary.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tLogItem = new TrendLogItems(controller);
            int idx = 0;
            foreach (var item in _mi)
            {
                // For items that use a setting value, the setting is read from recent_data at
                // SettingAddress minus 200 and scaled by 0.1, e.g. a raw 235 becomes 23.5; other
                // items pass 0.0.
                StatTrendData(controller, tLogItem, item.Address, idx, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? (double)controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                ++idx;
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tLogItem;
        }
        #endregion

        #region Excel report
        /// <summary>
        /// Draws the header block and data for this controller, then advances datum past the
        /// columns it used so the next controller starts after them. Any exception during layout or
        /// printing is swallowed and reported as false, with datum left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                int count = 0;
                foreach (var item in _mi)
                {
                    // Setting items take two columns (setting and measure), others one; this must
                    // match the widths used in ExcelBaseLayout and the private ExcelPrintData.
                    if (item.UseSettingValue) count += 2;
                    else count += 1;
                }
                datum += count;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only address 3016 gets a mode-dependent caption, chosen from recent_data[8]: 0 gives
        /// "Sat. temp", 1 "Pressure", any other value "unknown". All other addresses keep their
        /// default name.
        /// </summary>
        private string GetControlFactorName(Controller controller, ushort address, string default_name)
        {
            if (address == 3016)
            {
                if (controller.recent_data[8] == 0)
                    return "Sat. temp";
                else if (controller.recent_data[8] == 1)
                    return "Pressure";
                else
                    return "unknown";
            }
            return default_name;
        }
        #region HISTORY FUNCTION
        /// <summary>
        /// Builds the Excel trend template with one entry group per _mi item: a measure series,
        /// plus a setting series for items with UseSettingValue, both bound to the item address.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    string name = GetControlFactorName(controller, item.Address, item.Name);
                    items = new Common.ExcelDraw.ExcelTrenditems(name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true) });
                }
                else
                {
                    string name = GetControlFactorName(controller, item.Address, item.Name);
                    items = new Common.ExcelDraw.ExcelTrenditems(name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false) });
                }
                group.list.Add(items);
            }
            return group;
        }
        #endregion

        /// <summary>
        /// ExcelCellBase.GetAddress takes row first and column second, so here datum is the first
        /// column and the variable named row walks columns. Row 4 holds the controller name, row 5
        /// the item names, row 6 the setting and measure labels, and rows from 7 on the records.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row = 0;
            string address = string.Empty;
            int totalItemCount = 0;
            foreach (var di in _mi)
            {
                var item = di;
                totalItemCount += item.UseSettingValue ? 2 : 1;
            }
            // totalItemCount becomes the offset of the last column, e.g. six one-column items give
            // 6, then 5, so the block spans columns datum to datum+5.
            --totalItemCount; row = datum + totalItemCount;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);

            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            row = datum;
            foreach (var di in _mi)
            {
                var item = di;
                // A setting item's name cell is merged across two columns; the pre-increment moves
                // row onto the second one, and the ++row below then steps past it.
                address = ExcelCellBase.GetAddress(5, row, 5, item.UseSettingValue ? ++row  : row);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++row;
            }
            #region ROW 1
            row = datum;
            foreach (var di in _mi)
            {
                var item = di;
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Column takes a column index, so this sets the width of the label column just
                    // written.
                    ws.Column(row).Width = 9;
                    ++row;
                }
                address = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = 9;
                ++row;
            }
            #endregion
            #region BORDER
            row = datum + totalItemCount;
            // Outlines the whole block from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all of the controller's columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), 
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            row = datum + totalItemCount;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += totalItemCount;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            // Starting one column before datum and stepping by the item width lands on each item's
            // last column, where a thin right border separates items. Setting items also get a
            // dotted left border on that column, splitting setting from measure.
            row = datum - 1;
            foreach (var di in _mi)
            {
                var item = di;
                if (item.UseSettingValue) row += 2;
                else ++row;
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
            row = datum + totalItemCount;
            // Dotted bottom borders on record rows 7 up to DAILY_REPORT_TOTAL_RECORD_COUNT + 5;
            // the last record row relies on the outer border drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }
        /// <summary>
        /// Writes each item's logged values starting at its first column, moving by the same one or
        /// two column widths used for the layout. A null worksheet or log writes nothing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum += 1;
            }
        }
        #endregion

        #region Graph
        /// <summary>
        /// Fills items with one display name per _mi entry, in slot order, so a list index picked
        /// from it can be passed to GetTrendDataItemAddress. Returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(GetControlFactorName(controller, item.Address, item.Name));
            }
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index past the end returns ushort.MaxValue as a no-address marker instead of
            // throwing.
            if (_mi.Count <= index) return ushort.MaxValue;
            return _mi[index].Address;
        }
        #endregion

        #region Communication
        /// <summary>
        /// Must match the number of indexes GetPollingData answers and the number of reply stages
        /// CheckRecvData expects.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 5;
        }
        /// <summary>
        /// Each index yields one request with function code 3. The four requests in the 3000 range
        /// chain so that each start equals the previous start plus its last argument: 3000+60=3060,
        /// 3060+55=3115, 3115+50=3165. Any index outside 0 to 4 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
                return MakePollingData(id, 3, 3000, 60);
            else if (index == 1)
                return MakePollingData(id, 3, 3060, 55);
            else if (index == 2)
                return MakePollingData(id, 3, 3115, 50);
            else if (index == 3)
                return MakePollingData(id, 3, 3165, 46);
            else if (index == 4)
                return MakePollingData(id, 3, 1900, 3);
            return null;
        }
        /// <summary>
        /// Assembles the five replies, in polling order, into the controller buffer, using
        /// DataBufferingCount as the stage. Each expected length is 5 plus twice the last polling
        /// argument, e.g. 60 gives 125 and 3 gives 11. A length mismatch at any stage clears the
        /// buffer so assembly restarts, and true is returned only when the fifth reply is accepted.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply keeps its leading 3 bytes and drops the last 2. Later replies
                // skip their own leading 3 bytes, so their payload follows directly after what is
                // already buffered.
                if (length == 125)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 115)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 2)
            {
                if (length == 105)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 3)
            {
                if (length == 97)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 11)
                {
                    // Unlike the earlier stages, the final reply keeps its last bytes: offset 3
                    // with length-3 copies through the end of the packet.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion

        #region Report
        /// <summary>
        /// 50 units per measure column and 100 per setting item; PrintLogData lays out its columns
        /// with the same widths, so its title spans exactly the item columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (var di in _mi)
            {
                if (di.UseSettingValue) width += 50 * 2;
                else width += 50;
            }
            return width;
        }

        /// <summary>
        /// Draws, from top 70 down, a 30-high title row, a row of item names, a row of setting and
        /// measure labels, and then each item's logged values. Each block moves right by the item's
        /// width. leftOffset is a by-value copy, so advancing it in the last loop does not affect
        /// the caller.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int col = 0;
            int top = 70;
            int width = GetPrintPageWidth();
            const int HALF_WIDTH = 50;
            const int FULL_WIDTH = HALF_WIDTH * 2;
            const int HEIGHT = 20;
            const int TITLE_HEIGHT = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, TITLE_HEIGHT, mSFAlignmentCenter);
            top += TITLE_HEIGHT;
            foreach (var di in _mi)
            {
                var item = di;
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(GetControlFactorName(controller, item.Address, item.Name), g, mNormalFont, leftOffset + col, top, FULL_WIDTH, HEIGHT, mSFAlignmentCenter);
                    col += FULL_WIDTH;
                }
                else
                {
                    DrawTextWithRect(GetControlFactorName(controller, item.Address, item.Name), g, mNormalFont, leftOffset + col, top, HALF_WIDTH, HEIGHT, mSFAlignmentCenter);
                    col += HALF_WIDTH;
                }
            }
            top += HEIGHT;
            col = 0;
            foreach (var di in _mi)
            {
                var item = di;
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + col, top, HALF_WIDTH, HEIGHT, mSFAlignmentCenter);
                    col += HALF_WIDTH;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + col, top, HALF_WIDTH, HEIGHT, mSFAlignmentCenter);
                    col += HALF_WIDTH;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + col, top, HALF_WIDTH, HEIGHT, mSFAlignmentCenter);
                    col += HALF_WIDTH;
                }
            }
            top += HEIGHT;
            foreach (var di in _mi)
            {
                var item = di;
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += FULL_WIDTH;
                else leftOffset += HALF_WIDTH;
            }
        }
        #endregion

        #region Interface
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a ready view.
            BaseDetailView view = new DetailView.DV_Danfoss_AK_PC351(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// The first tile caption follows the same recent_data[8] rule as GetControlFactorName; the
        /// other three captions are fixed and match the values UpdateUIForControllerItem fills in
        /// as Value2 to Value4.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            string strFirstItemName;
            if (controller.recent_data[8] == 0)
                strFirstItemName = "Sat. temp";
            else if (controller.recent_data[8] == 1)
                strFirstItemName = "Pressure";
            else
                strFirstItemName = "unknown";
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                strFirstItemName, "",
                "Reference", "",
                "Po Pressure", "",
                "To Sat. temp", "",
                4, false, false, false);
        }

        #region 화면에 보일 현재 정보를 모두 갖고 있는 구조체 초기하
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values are read from the reply packet, but the mode flag comes from
        /// controller.recent_data[8], the same one that picked the tile caption. A reading outside
        /// its range shows as "-". Example in pressure mode: 12.345 at 3016 shows "12.3bar" and
        /// 160.0 shows "-".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
		    double value;
		    bool NoP = controller.recent_data[8] == 0;
            if (NoP)
            {
			    value = FloatValue(packet, 3018, 3000);
			    if ( value < -999.0 || value > 999.0 ) item.Value1Current = "-";
			    else item.Value1Current = string.Format("{0:F1}℃", value);
			    value = FloatValue(packet, 3022, 3000);
			    if ( value < -999.0 || value > 999.0 ) item.Value2Current = "-";
			    else item.Value2Current = string.Format("{0:F1}℃", value);
            }
            else
            {
			    value = FloatValue(packet, 3016, 3000);
			    if ( value < -1.0 || value > 159.0 ) item.Value1Current = "-";
			    else item.Value1Current = string.Format("{0:F1}bar", value);
			    value = FloatValue(packet, 3020, 3000);
			    if ( value < -1.0 || value > 159.0 ) item.Value2Current = "-";
			    else item.Value2Current = string.Format("{0:F1}bar", value);
            }
		    value = FloatValue(packet, 3027, 3000);
		    if ( value < -1.0 || value > 159.0 ) item.Value3Current = "-";
		    else item.Value3Current = string.Format("{0:F1}bar", value);
		    value = FloatValue(packet, 3029, 3000);
		    if ( value < -999.0 || value > 999.0 ) item.Value4Current = "-";
		    else item.Value4Current = string.Format("{0:F1}℃", value);

            // Running and warning flags come from the controller's stored state rather than the
            // packet, and receiving this packet is what marks the tile as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is handled by the FPP_Danfoss_AK_PC351 singleton, which gets the
            // same controller and packet.
            FPPProcess.FPP_Danfoss_AK_PC351.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to register 3000, the same word whose low bit CheckControllerIsRunning reads,
            // with "Run" and "Stop" as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 3000, 0, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion
        #endregion
        #endregion
    }
}
