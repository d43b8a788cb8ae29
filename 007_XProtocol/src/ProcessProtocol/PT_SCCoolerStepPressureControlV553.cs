/*
 * Turns the register image of a cooler controller with step and pressure control into the text,
 * alarms, trend statistics, report cells, printed columns and list-item values that the host
 * application shows. Every method takes the Controller and reads either its recent_data array or a
 * received packet, so the class keeps no per-controller state of its own and is reached through
 * Instance(). Trend data runs in a cycle: TrendDataLogging folds one sample per call into three
 * accumulator slots on the controller, and SummaryTrendData turns them into max/avg/min items
 * under addresses 254, 255 and 256 and then clears the buffer. The same three addresses (0x00FE,
 * 0x00FF and 0x0100 in hex) key the log dictionaries that the daily Excel report and the printed
 * page read back, always in the order LP, HP or control temperature, then discharge temperature.
 * The label of the middle item depends on whether the controller is connected and on the
 * control-method value.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Cooler V5.53.0 Step/Pressure Control Protocol Parsing class
    /// </summary>
    public class PT_SCCoolerStepPressureControlV553 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton initializer
        /// <summary>
        /// volatile makes the assignment of a newly built instance visible to other threads that
        /// run the unlocked null test in Instance().
        /// </summary>
        private static volatile PT_SCCoolerStepPressureControlV553 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under syncRoot stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_SCCoolerStepPressureControlV553 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerStepPressureControlV553();
                }
            }

            return _instance;
        }
        #endregion singleton initializer

        #region change data to string for logging
        /// <summary>
        /// Builds the log line for one written setting, choosing the wording from the register
        /// address; value is the already scaled number and itemUnit is appended to it directly, so
        /// 12.5 with "Bar" prints as "12.5Bar".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string resultData = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the text is the item name, the localized "changed" word,
                // and the value with its unit.
                case 200: //setting pressure is changed
                case 201: //setting temperature is changed
                case 202: //differential setting is changed
                case 203: //setting turningon steps is changed
                case 205: //temper proportional band is changed
                case 206: //LP differential is changed
                case 207: //LP setting is changed
                case 208: //LP cutout delay time is changed
                case 212: //differential RPM control is changed
                case 213: //Pressure proportional band is changed
                case 214: //High Pressure Setting 1 is changed
                case 215: //High Pressure Setting 2 is changed
                case 216: //High Pressure Setting 3 is changed
                case 217: //High Pressure Setting 4 is changed
                case 218: //Refrigerant temperature differential RPM control setting 1 is changed
                case 219: //Refrigerant temperature differential RPM control setting 2 is changed
                case 220: //Refrigerant temperature differential RPM control setting 3 is changed
                case 221: //Refrigerant temperature differential RPM control setting 4 is changed
                case 222: //Surge prevention setting is changed
                case 224: //temper control turning on subtraction steps is changed
                case 225: //Temperature Proportional Band Integral time is changed
                case 227: //pressure proportional band integral time is changed
                case 237: //Starting control time1 is changed
                case 239: //Starting control swith time1 is changed
                case 246: //Standby Pressure Setting is changed
                case 258: //Surge Prevetion Decrease COnsumption
                case 260: //Surge Prevetion Safety Temp1
                case 261: //Surge Prevetion Safety Temp2
                case 262: //Surge Prevetion Safety Temp3
                case 263: //Surge Prevetion Safety Temp4
                case 264: //Minimum Value of Saturation Condensing Pressure (D.316)
                    resultData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Step and fan settings where 0 is shown as the localized "unused" word instead of
                // a number; for example, address 266 with value 0 gives "name changed : unused",
                // and with value 12.5 gives "name changed : 12.5" plus the unit.
                case 223: //pressure control turning on steps 3rd step is chagend
                case 242: //pressure control turning on steps 4th step is chagend
                case 266: //Fan Setting Pressure 1 step (HP [BAR])
                case 267: //Fan Setting Pressure 2 step (HP [BAR])
                case 268: //Fan Setting Pressure 3 step (HP [BAR])
                case 269: //Fan Setting Pressure 4 step (HP [BAR])
                case 270: //Fan Setting Pressure 5 step (HP [BAR])
                case 271: //Fan Setting Pressure 6 step (HP [BAR])
                case 272: //Fan Operate Step 1 step (0~100%)
                case 273: //Fan Operate Step 2 step (0~100%)
                case 274: //Fan Operate Step 3 step (0~100%)
                case 275: //Fan Operate Step 4 step (0~100%)
                    if (value == 0)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        resultData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Binary choice: 0 is shown as pressure control and any other value as temperature
                // control; UpdateUIForControllerItem reads the same address 204 to switch the HP
                // column.
                case 204: //control method is changed
                    resultData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("pressure") : Res2Str("temper"));
                    break;

                // Binary choice: 0 maps to the "standard" text and any nonzero value to "auto".
                case 209: //LP sensor type is changed
                    resultData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("standard") : Res2Str("auto"));
                    break;

                // Each value from 0 to 7 maps to one sensor-type name, some through resources and
                // some as fixed literals; any other value matches no branch, so resultData stays
                // empty.
                case 210: //input sensor type is changed
                    if (value == 0)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mitsubishi"));
                    else if (value == 1)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hitachi"));
                    else if (value == 2)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "REF");
                    else if (value == 3)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("roltech"));
                    else if (value == 4)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fusheng"));
                    else if (value == 5)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    else if (value == 6)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HSN");
                    else if (value == 7)
                        resultData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CSH");
                    break;

                // On/off settings: 0 is logged as "unused" and any nonzero value as "used".
                case 211: //RPM control is changed
                case 235: //LP Cutout is changed
                case 243: //Differential RPM Control is changed
                case 247: //standby is changed
                    resultData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;

                // The upper end of the LP display range depends on the controller's protocol key:
                // one specific key logs -1~50Bar for a nonzero value, and every other key logs
                // -1~35Bar.
                case 245: //LP display scale is changed
                    if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV547001")
                        resultData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "-1~9Bar" : "-1~50Bar");
                    else
                        resultData = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            // Any address not listed above, and any unmatched value at address 210, returns an
            // empty string.
            return resultData;
        }
        #endregion change data to string for logging

        #region Check for fault and alarm
        //Check for fault
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 before data is touched; data itself must be non-null and long
            // enough to hold both status bytes.
            if (items == null)
                return -1;

            // Clearing first removes alarms from the previous call, and it is what lets keys 0 to
            // 15 be added below without a duplicate-key exception.
            items.Clear();

            //fault 1, 2
            int addr = Util.CalAddress.mGetConverterAddressPos(249) + 1;
            // Keys 0 to 7 come from the byte after register 249's position, one key per bit from
            // 0x01 up to 0x80; for example, a byte of 0x05 adds keys 0 and 2.
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("hp_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("lp_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(2, Res2Str("condenser"));
            if ((data[addr] & 0x08) > 0) items.Add(3, Res2Str("water_flow"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("comp_overcurrent"));
            if ((data[addr] & 0x20) > 0) items.Add(5, Res2Str("oil_dp"));
            if ((data[addr] & 0x40) > 0) items.Add(6, Res2Str("lp_sensor"));
            if ((data[addr] & 0x80) > 0) items.Add(7, Res2Str("hp_sensor"));

            // Keys 8 to 15 come from the byte at register 249's position itself, using the same
            // bit order.
            addr -= 1;
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("op_sensor"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("control_sensor"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("discharge_sensor"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("refrigerant"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("hp_switch"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("oil_level"));
            if ((data[addr] & 0x40) > 0) items.Add(14, Res2Str("rp"));
            if ((data[addr] & 0x80) > 0) items.Add(15, Res2Str("discharge_high_temp"));

            // The return value is the number of set bits across both bytes, from 0 to 16, so it is
            // 0 exactly when CheckControllerIsWarning returns false.
            return items.Count(); //count for warning
        }

        //Check if controller is running when statux register is received
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of byte 100 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[100] & 0x01) > 0)
                return true;

            return false;
        }
        #endregion Check for fault and alarm
        
        #region log check
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // This reads the same two bytes as CheckWarningData and is true when either byte is
            // nonzero, which means at least one of the 16 alarm bits is set.
            int fault_addr = Util.CalAddress.mGetConverterAddressPos(249) + 1;
            if (data[fault_addr] > 0 || data[fault_addr - 1] > 0)
                return true;

            return false;
        }
        #endregion log check

        #region for trend log
        public void TrendDataLogging(Common.Controller controller)
        {
            int pos = 0;
            double PV;

            // When recent_data[45] is 0, the LP raw value is divided by 100 instead of 10, so a
            // raw value of 123 becomes 1.23 rather than 12.3; SummaryTrendData tests the same
            // index to round to 2 decimals instead of 1.
            double dividedPoint = 10f;
            if (controller.recent_data[45] == 0)
            {
                dividedPoint = 100f;
            }

            //1. LP
            pos = 0;
            // Slot 0 of loggingDataForStatus takes LP; slots 1 and 2 below take recent_data[55]
            // and [56], both scaled by 0.1, and their order must match the pos values in
            // SummaryTrendData.
            PV = controller.recent_data[54] / dividedPoint;

            // A count of 0 marks an empty slot after ClearLoggingBuffer, so the first sample seeds
            // max, min and sum instead of being compared with stale values.
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = PV;
                controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum = PV;
            }
            else
            {
                if (PV > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = PV;
                if (PV < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum += PV;
            }
            // count always grows by one per call, so SummaryTrendData can divide sum by count to
            // get the mean of all samples since the last summary.
            controller.loggingDataForStatus[pos].count += 1;

            //2. Temperature_HP  Pressure_HP,  Relative Pressure
            pos++;
            // HP, or the control temperature when temperature control is selected, is stored as
            // tenths, so a raw value of 215 is accumulated as 21.5.
            PV = controller.recent_data[55] * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = PV;
                controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum = PV;
            }
            else
            {
                if (PV > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = PV;
                if (PV < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum += PV;
            }
            controller.loggingDataForStatus[pos].count += 1;

            //3. Temperature_DISCHARGE
            pos++;
            // Discharge temperature, also stored in tenths.
            PV = controller.recent_data[56] * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = PV;
                controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum = PV;
            }
            else
            {
                if (PV > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = PV;
                if (PV < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = PV;
                controller.loggingDataForStatus[pos].sum += PV;
            }
            controller.loggingDataForStatus[pos].count += 1;
        }

        //trend logging data is to logging about this time and make data to summary
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxvalue = 0f;
            double minvalue = 0f;
            double avgvalue = 0f;

            Common.TrendLogItems trendLog = new Common.TrendLogItems(controller);

            // Here dividedPoint is the number of decimal places for Math.Round, matching
            // TrendDataLogging's choice of divisor: 2 places when values were divided by 100, 1
            // place when divided by 10.
            int dividedPoint = 1;
            if (controller.recent_data[45] == 0)
            {
                dividedPoint = 2;
            }

            //LP
            int pos = 0;
            // A slot with no samples adds no trend item, so the returned log can hold fewer than
            // three entries.
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxvalue = controller.loggingDataForStatus[pos].max;
                maxvalue = Math.Round(maxvalue, dividedPoint);
                minvalue = controller.loggingDataForStatus[pos].min;
                minvalue = Math.Round(minvalue, dividedPoint);
                // The mean is sum divided by sample count; for example, samples 12.1, 12.3 and
                // 12.5 give a sum of 36.9 and a count of 3, so the mean is 12.3.
                avgvalue = (double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgvalue = Math.Round(avgvalue, dividedPoint);

                // Slot 0 is reported under address 254; slots 1 and 2 go under 255 and 256, the
                // same keys that ExcelPrintDataForDaily and PrintLogData look up as 0x00FE, 0x00FF
                // and 0x0100.
                trendLog.AddTrendItem((ushort)254, maxvalue, avgvalue, minvalue, 0, false);
            }

            //HP
            pos = 1;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxvalue = controller.loggingDataForStatus[pos].max;
                maxvalue = Math.Round(maxvalue, 1);
                minvalue = controller.loggingDataForStatus[pos].min;
                minvalue = Math.Round(minvalue, 1);
                avgvalue = (double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgvalue = Math.Round(avgvalue, 1);

                trendLog.AddTrendItem((ushort)255, maxvalue, avgvalue, minvalue, 0, false);
            }

            //Discharge Temp
            pos = 2;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxvalue = controller.loggingDataForStatus[pos].max;
                maxvalue = Math.Round(maxvalue, 1);
                minvalue = controller.loggingDataForStatus[pos].min;
                minvalue = Math.Round(minvalue, 1);
                avgvalue = (double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgvalue = Math.Round(avgvalue, 1);

                trendLog.AddTrendItem((ushort)256, maxvalue, avgvalue, minvalue, 0, false);
            }

            //clear for this time
            controller.ClearLoggingBuffer();
            // After the summary, the accumulators are emptied and the start time of the next
            // logging period is reset to now, so every call closes one period; calling it twice in
            // a row gives an empty second log.
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }
        #endregion for trend log

        #region for daily report

        #region excel to save daily report
        /// <summary>
        /// Writes one controller's three-column block of the daily report starting at column datum,
        /// then moves datum on by 3 so the next controller's block sits to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // datum only advances when both the layout and the data writes succeed, because
                // any exception jumps to the catch and returns false first.
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the three exported trend series and their log keys; the middle label follows
        /// the same connected and recent_data[4] rules as ExcelBaseLayoutForDaily,
        /// GetTrendDataItems and PrintLogData.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrenditems items;
            if (!controller.IsConnected)
                items = new ExcelTrenditems("HP/" + Res2Str("control_temper"), 0x00FF) { horizontalWidth = 13 };
            else if (controller.recent_data[4] == 0)
                items = new ExcelTrenditems("HP", 0x00FF);
            else
                items = new ExcelTrenditems(Res2Str("control_temper"), 0x00FF) { horizontalWidth = 10 };

            // The order of the items (LP, then HP or control temperature, then discharge
            // temperature) matches the column order used by the daily report.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] { new ExcelTrenditems("LP", 0x00FE),
                items,
                new ExcelTrenditems(Res2Str("discharge_temper"), 0x0100) { horizontalWidth = 13 } });

            return group;
        }

        #region appearance settings
        /// <summary>
        /// EPPlus's GetAddress takes the row first and the column second, so datum is a column
        /// index and the local named row holds a column too: the controller name fills row 4, item
        /// labels fill rows 5 to 6, and time records start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Common.Controller controller)
        {
            if (ws == null)
                return;

            int row = 0;
            string strAdr = string.Empty;

            //Controller name cell
            row = datum + 2;
            // Merges row 4 across columns datum to datum+2 for the controller name; for example,
            // datum 10 gives J4:L4.
            strAdr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strAdr].Merge = true;
            SetExcelText(ws, strAdr, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            row = datum;
            // LP label: rows 5 to 6 in column datum.
            strAdr = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[strAdr].Merge = true;
            SetExcelText(ws, strAdr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            int col = 5;
            int startRow = row + 1;
            row = startRow;
            // The second label takes rows 5 to 6 in column datum+1; a disconnected controller gets
            // the combined HP/control-temperature text, because recent_data[4] cannot tell which
            // one applies.
            strAdr = ExcelCellBase.GetAddress(col, startRow, 6, row);
            ws.Cells[strAdr].Merge = true;
            if (controller.IsConnected == false)
                SetExcelText(ws, strAdr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP/" + Res2Str("control_temper"));
            else if (controller.recent_data[4] == 0)
                SetExcelText(ws, strAdr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");
            else
                SetExcelText(ws, strAdr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            col = 5;
            startRow = row + 1;
            row = startRow;
            // The discharge temperature label takes rows 5 to 6 in column datum+2.
            strAdr = ExcelCellBase.GetAddress(col, startRow, 6, row);
            ws.Cells[strAdr].Merge = true;
            SetExcelText(ws, strAdr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            // surrounding all items with border
            row = datum + 2;
            // The outer border spans rows 4 to 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum to datum+2, which covers every time row that ExcelPrintDataForDaily can write.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // bottom of controller name
            row = datum + 2;
            strAdr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strAdr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += 2;
            strAdr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[strAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // right of Time
            strAdr = ExcelCellBase.GetAddress(5, datum + 1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[strAdr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAdr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // bottom of name of item
            strAdr = ExcelCellBase.GetAddress(5, datum + 2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
            ws.Cells[strAdr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // surrounding all available time
            row = datum + 2;
            // Dotted separators go under rows 7 up to 7 plus DAILY_REPORT_TOTAL_RECORD_COUNT minus
            // 2; the last record row keeps the thin outer border instead.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAdr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[strAdr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        #endregion appearance settings

        #region data setting
        /// <summary>
        /// print protocol data
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            // A null worksheet or log dictionary writes nothing and does not throw, so
            // ExcelPrintData still returns true.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string strAdr = string.Empty;

            //LP
            row = datum;
            // Key 0x00FE is 254, the LP trend address from SummaryTrendData; a missing key leaves
            // the column blank.
            if (logValues.ContainsKey(0x00FE))
            {
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(0x00FE, out logValue))
                {
                    if (logValue != null)
                    {
                        // Record i goes to row i+7 in this item's column, and only records with
                        // bSet are written; the array must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                strAdr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAdr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            //Refrigerant pressure
            row++;
            if (logValues.ContainsKey(0x00FF))
            {
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(0x00FF, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                strAdr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAdr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            //Discharge temperature
            row++;
            if (logValues.ContainsKey(0x0100))
            {
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(0x0100, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                strAdr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strAdr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion data setting
        #endregion
        #endregion for daily report

        #region for print log data
        /// <summary>
        /// Fills the display names of the trend items in address order and returns their number, or
        /// -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("LP");

            // A connected controller whose recent_data[4] is neither 0 nor 1 gets no middle name,
            // so the list holds two entries and discharge temperature sits at index 1.
            if (!controller.IsConnected)
                items.Add("HP/" + Res2Str("control_temper"));
            else if (controller.recent_data[4] == 0)
                items.Add("HP");
            else if (controller.recent_data[4] == 1)
                items.Add(Res2Str("control_temper"));

            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a position in the trend item list to its trend address: 0 gives 254, 1 gives 255
        /// and 2 gives 256.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any other index returns UInt16.MaxValue.
            ushort addr = UInt16.MaxValue;

            if (index == 0) //LP
                addr = 254;
            else if (index == 1) //HP
                addr = 255;
            else if (index == 2) //Discharge Temp
                addr = 256;

            return addr;
        }
        #endregion

        #region polling protocol
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion polling protocol

        #region floor plan sampling
        public int GetPrintPageWidth()
        {
            // Three item columns of 50 pixels each, giving 150.
            return (50 * 3);
        }

        /// <summary>
        /// Draws one controller's block: a 30-pixel title, a 20-pixel row of item names, a 20-pixel
        /// row of "measure" labels, and then the value columns from topOffSet 140 downward.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // title
            int topOffSet = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffSet, width, 30, mSFAlignmentCenter);

            //item name
            topOffSet += 30;
            DrawTextWithRect(Res2Str("LP"), g, mNormalFont, leftOffset, topOffSet, 50, 20, mSFAlignmentCenter);
            if (!controller.IsConnected)
                DrawTextWithRect("HP/" + Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);
            else if (controller.recent_data[4] == 0)
                DrawTextWithRect("HP", g, mNormalFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);
            else if (controller.recent_data[4] == 1)
                DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topOffSet, 50, 20, mSFAlignmentCenter);

            //measured
            topOffSet += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffSet, 50, 20, mSFAlignmentCenter);

            //measure values
            topOffSet += 20;
            int btmOffset = topOffSet;
            // is2row is always false here, so each column moves leftOffset on by 50, which lines
            // the values up with the 50-pixel headers above.
            bool is2row = false;

            // 1. Low Pressure
            PrintLogDataItem(g, 0x00FE, logValues, leftOffset, topOffSet, is2row, PageNo);

            // 2. Refrigerant Pressure
            leftOffset += is2row ? 100 : 50;
            is2row = false;
            PrintLogDataItem(g, 0x00FF, logValues, leftOffset, topOffSet, is2row, PageNo);

            // 3. Discharge temerature 
            leftOffset += is2row ? 100 : 50;
            is2row = false;
            PrintLogDataItem(g, 0x0100, logValues, leftOffset, topOffSet, is2row, PageNo);
        }
        #endregion floor plan sampling

        #region detailing UI 
        /// <summary>
        /// get DetalView window instance
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView;

            // The view is built and its UI is initialized before it is returned, so callers
            // receive a ready window.
            detailView = new DV_SCCoolerStepPressureV553(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }
        #endregion detailing UI

        #region controller item
        /// <summary>
        /// Get control Item control for controller's main window
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The placeholder texts such as "-0Bar" and "-0℃" remain on screen until
            // UpdateUIForControllerItem replaces them with values from the first reply.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "LP", "-0Bar", "HP", "-0Bar", Res2Str("discharge_temper"), "-0℃", Res2Str("current_step"), "", 4, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];

            // LP is read as a signed 16-bit value so that readings below zero show with a minus
            // sign.
            short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 254);
            // With scale 0 the raw value is in hundredths and prints with two decimals, so 123
            // becomes "1.23Bar"; otherwise it is in tenths, so 123 becomes "12.3Bar".
            if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 245) == 0) //※ LP Display Scale : 0=> -1~9.0kgf/cm2, 1=> -1~50Bar(35Bar)
                item.Value1Current = string.Format("{0:F2}Bar", value * 0.01);
            else
                item.Value1Current = string.Format("{0:F1}Bar", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 255);
            // Address 204 is the control method: 0 shows the second value as HP in bar, and any
            // other value relabels it as control temperature in ℃, both scaled by 0.1.
            if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
            {
                item.Value2Name = "HP";
                item.Value2Current = string.Format("{0:F1}Bar", value * 0.1);
            }
            else
            {
                item.Value2Name = Res2Str("control_temper");
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 256);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

            // Address 257 is the current step; for steps 1 to 3 the text depends on the control
            // method in address 204, for example step 2 shows 40% under pressure control and 50%
            // otherwise.
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 257);
            // Values outside 0 to 4 match no case and leave the previous step text on the item.
            switch (value)
            { 
                case 0:
                    item.Value4Current = Res2Str("waiting");
                    break;

                case 1:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        item.Value4Current = Res2Str("running");
                    else
                        item.Value4Current = "25%";
                    break;

                case 2:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        item.Value4Current = "40%";
                    else
                        item.Value4Current = "50%";
                    break;

                case 3:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)
                        item.Value4Current = "70%";
                    else
                        item.Value4Current = "75%";
                    break;

                case 4:
                    item.Value4Current = "100%";
                    break;
            }

            // The running and warning flags are copied from the controller instead of being read
            // from this packet, and IsConnected is set because a reply was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion controller item
        
        #region FloorPlan Panel UI
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates go to another shared panel handler, which receives the same
            // panel, controller and packet.
            FPP_SCDDC400STEPPRESSUREV447001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region control command 
        /// <summary>
        /// Passes address 248, the requested state and the Run/Stop labels to the shared protocol
        /// manager's ChangeBit.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            //Module Operation : 0==>Stop, 1==>Run
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
        #endregion control command
    }
}
