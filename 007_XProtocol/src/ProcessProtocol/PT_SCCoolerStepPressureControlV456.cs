/*
 * Handles one refrigeration controller protocol with step capacity. It turns register writes into
 * log text, reads warning and running bits from response packets, and gathers four trend values:
 * low pressure, high pressure or control temperature, discharge temperature and OP. Those values
 * are then shown in the daily Excel report, printed logs, trend lists and list items. Trend data
 * moves in two phases: TrendDataLogging folds each sample into controller.loggingDataForStatus
 * slots 0 to 3, then SummaryTrendData turns those slots into max/avg/min entries keyed 262, 263,
 * 264 and 267 and resets the buffer. The same four addresses, in the same order, drive the Excel
 * rows, print columns and trend indices, so that order must stay in step across every method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using XControls;
using Util;
using Common;
using XProtocol.DetailView;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPPProcess;
using XProtocol;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol[SCDDC400RSTEPPRESSURE]ver5.xx
    /// </summary>
    public class PT_SCCoolerStepPressureControlV456 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton
        /// <summary>
        /// Shared instance handed out by Instance(). It is volatile so the unlocked null test in
        /// Instance() sees a fully built object from another thread.
        /// </summary>
        private static volatile PT_SCCoolerStepPressureControlV456 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The constructor is public, so Instance() is not the only way to get an object of this
        /// type.
        /// </summary>
        public PT_SCCoolerStepPressureControlV456() : base()
        {
        }

        public static PT_SCCoolerStepPressureControlV456 Instance()
        {
            // First check runs without the lock so that calls after creation skip locking
            // altogether.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check under the lock stops two threads that both passed the first
                    // test from each building an instance.
                    if (_instance == null)
                        _instance = new PT_SCCoolerStepPressureControlV456();
                }
            }

            return _instance;
        }

        #endregion

        #region Data 처리
        /// <summary>
        /// Controlling command 설정시 로그에 남기기 위하 문자열 준비
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Common.Controller controller, String itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty for any address not listed below, and for unmatched values inside a
            // listed case; callers then get an empty string back.
            String log_str = string.Empty;

            // The address picks how the new value is worded: a plain number with its unit,
            // "unused" for zero, or a named choice for mode and selection registers.
            switch(address)
            {
                // Numeric settings are logged as value plus unit; for example itemName "LP", value
                // 3.5 and unit "Bar" give "LP <changed text> : 3.5Bar", where the middle text
                // comes from the resource lookup.
                case 200:
                case 201:
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                case 208:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 224:
                case 225:
                case 227:
                case 228:
                case 237:
                case 239:
                case 246:
                case 248:
                case 249:
                case 250:
                case 266:
                case 269:
                case 270:
                case 271:
                case 272:
                    log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses a value of 0 means the feature is switched off, so the
                // word "unused" is logged in place of 0 and its unit.
                case 223:
                case 242:
                    // Any nonzero value falls back to the same number-plus-unit format as the
                    // plain numeric group above.
                    if (value == 0)
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 is logged as the pressure choice; any other value is logged as the temperature
                // choice.
                case 204:   //Capacity Control선택
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("pressure") : Res2Str("temper"));
                    break;
                // 0 is logged as standard mode; any other value is logged as auto.
                case 209:   //Run/Stop Mode
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("standard") : Res2Str("auto"));
                    break;
                case 210:   //Refrigerant Type
                    // Only values 0 through 7 give text; any other value leaves log_str empty. Two
                    // of these entries use literal strings rather than resource keys.
                    if (value == 0)     // mitsubishi
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mitsubishi"));
                    else if (value == 1)    // hitachi
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hitachi"));
                    else if (value == 2)    // REF
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "REF");
                    else if (value == 3)    // roltech
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("roltech"));
                    else if (value == 4)    // fusheng
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fusheng"));
                    else if (value == 5)    // hanbell
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    else if (value == 6)    // HSN
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HSN");
                    else if(value == 7)     // CSH
                        log_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CSH");
                    // The break is reached for every value, including ones outside 0 to 7, which
                    // is why those return an empty string.
                    break;
                // These four on/off registers share one rule: 0 is logged as unused and any other
                // value as used.
                case 211:   // OP 사용여부
                case 235:   // Dryer On/Off
                case 243:   // Solenoid On/Off
                case 247:   // OP pump On/Off
                    log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // 0 always gives the low range. The upper bound for nonzero values depends on the
                // controller's ProtocolKey: one specific key gets the wider range and every other
                // key gets the narrower one.
                case 245:   // Pressure Senser Range
                    if(controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001")    // HE 물
                        log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : "-1~50Bar");
                    else
                        log_str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            // Callers get an empty string for addresses or values that none of the cases word.
            return log_str;
        }

        /// <summary>
        /// Warning code를 분석하여 List에 저장 후 발생 개수를 돌려준다.
        /// </summary>
        /// <param name="items">Warning List가 저장될 Collection</param>
        /// <returns>-1 : items==null</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 only when no collection is supplied; a valid result is the number of
            // active warnings, from 0 up to 20.
            if (items == null) return -1;

            // The dictionary is cleared first, so it holds only this packet's warnings and the Add
            // calls below cannot clash with keys left from an earlier call.
            items.Clear();
            
            // The byte one past the register's start holds warning bits 0 to 7. For example, 0x05
            // in that byte adds keys 0 and 2.
            int pos = CalAddress.mGetConverterAddressPos((UInt16)256) + 1;     // Warning address 1
            if ((data[pos] & 0x01) > 0) items.Add(0, Res2Str("hp_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(1,Res2Str("lp_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(2,Res2Str("condenser"));
            if ((data[pos] & 0x08) > 0) items.Add(3,Res2Str("water_flow"));
            if ((data[pos] & 0x10) > 0) items.Add(4,Res2Str("comp_overcurrent"));
            if ((data[pos] & 0x20) > 0) items.Add(5,Res2Str("input_oil_dp"));
            if ((data[pos] & 0x40) > 0) items.Add(6,Res2Str("lp_sensor"));
            if ((data[pos] & 0x80) > 0) items.Add(7,Res2Str("hp_sensor"));

            // Stepping back one byte reads the other half of the same register, which this code
            // maps to warnings 8 to 15.
            pos--;
            if ((data[pos] & 0x01) > 0) items.Add(8,Res2Str("op_sensor"));
            if ((data[pos] & 0x02) > 0) items.Add(9,Res2Str("control_sensor"));
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("discharge_sensor"));
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("refrigerant"));
            if ((data[pos] & 0x10) > 0) items.Add(12, Res2Str("hp_switch"));
            if ((data[pos] & 0x20) > 0) items.Add(13, Res2Str("oil_level"));
            if ((data[pos] & 0x40) > 0) items.Add(14, Res2Str("rp"));
            if ((data[pos] & 0x80) > 0) items.Add(15, Res2Str("discharge_high_temp"));

            // The second warning register gives only four bits, 0 to 3, read from the byte one
            // past its start. They become keys 16 to 19.
            pos = CalAddress.mGetConverterAddressPos((UInt16)257) + 1;         // Warning address 2
            if ((data[pos] & 0x01) > 0) items.Add(16, Res2Str("discharge_gas"));
            if ((data[pos] & 0x02) > 0) items.Add(17, Res2Str("pump"));
            if ((data[pos] & 0x04) > 0) items.Add(18, Res2Str("oil_accum"));
            if ((data[pos] & 0x08) > 0) items.Add(19, Res2Str("oil_dp"));

            // The count equals the number of set bits found, since every key added is unique.
            return items.Count();
        }
        /// <summary>
        /// Do controller respond that the machine is running??
        /// </summary>
        /// <param name="controller">Controller to check if it is running</param>
        /// <param name="data">Packet data to check if it is running</param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is read from bit 0 of the byte at fixed packet offset 114; the controller
            // argument is not used.
            if ((data[114] & 0x01) > 0)     // status data
                return true;
            else
                return false;
        }
        /// <summary>
        /// Controller respond that there is warning item
        /// </summary>
        /// <param name="controller">Controller to check</param>
        /// <param name="data">Respond value from controller</param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Reads from the start of the warning register and treats a nonzero byte at offset 0,
            // 1 or 3 from there as a warning. It only tests bytes for nonzero and does not decode
            // single bits as CheckWarningData does.
            int pos = CalAddress.mGetConverterAddressPos((UInt16)256);
            // Any one of the three bytes being nonzero is enough to return true.
            if ((data[pos] > 0) ||
                (data[pos+1] > 0) ||
                (data[pos+3] > 0)
                )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Trend data logging used for summary data
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Each block below updates one loggingDataForStatus slot. Slot order 0 to 3 must match
            // the order SummaryTrendData reads them in.
            double val;
            // Divisor for the low-pressure raw value; the other three values always scale by 0.1.
            double unit = 10;

            // When recent_data[45] is 0 the low pressure is stored with two decimals, so a raw 350
            // becomes 3.50 instead of 35.0. SummaryTrendData keys its rounding on the same flag,
            // and the two must stay in step.
            if( controller.recent_data[45] == 0)
            {
                unit = 100;
            }
            // Slot index; it goes up by one after each value so the four readings land in slots 0,
            // 1, 2 and 3.
            int idx = 0;

            // The raw value is cast to UInt16 before scaling, so it is treated as unsigned here.
            val = (UInt16)(controller.recent_data[62]) / unit;      // Low Pressure
            // A count of zero marks an empty slot. The first sample then sets max, min and sum
            // together instead of comparing against stale figures.
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = val;
                controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum += val;
            }
            // count is raised for each sample and is later the divisor for the average.
            controller.loggingDataForStatus[idx].count++;

            // Slot 1 gets whichever value the controller reports in this position. The HP and
            // control-temperature labels elsewhere are only text choices.
            idx++;
            // Scales by 0.1, so a raw 125 is stored as 12.5.
            val = (UInt16)(controller.recent_data[63]) * 0.1;      // High pressure control temper
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = val;
                controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum += val;
            }
            controller.loggingDataForStatus[idx].count++;

            idx++;
            // Discharge temperature uses the same 0.1 scaling; a raw 853 becomes 85.3.
            val = (UInt16)(controller.recent_data[64]) * 0.1;      // Discharge Temper
            if (controller.loggingDataForStatus[idx].count == 0)
            {
                controller.loggingDataForStatus[idx].max = val;
                controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                controller.loggingDataForStatus[idx].sum += val;
            }
            controller.loggingDataForStatus[idx].count++;

            idx++;
            // OP is gathered only while recent_data[11] is nonzero.
            if (controller.recent_data[11] > 0)     // OP 사용
            {
                // OP raw value scaled by 0.1 into slot 3.
                val = (UInt16)(controller.recent_data[67]) * 0.1;      // OP
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;
        }
        /// <summary>
        /// 일간 Trend Data의 Max, Min, Avg 계산하여 HistoryFile로 내려줌
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three locals are reused across all four slots, and each is overwritten before
            // it is used.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);
            // Rounding for the low-pressure entry only. It follows the same recent_data[45] test
            // as the divisor in TrendDataLogging, so two-decimal readings keep both decimals.
            int precision = 1;

            if (controller.recent_data[45] == 0)
            {
                precision = 2;
            }

            int idx = 0;

            // A slot with no samples adds no trend item, so the returned TrendLogItems may hold
            // fewer than four entries.
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, precision);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, precision);

                // Average is sum over count. For example, samples 1.00, 2.00 and 2.55 give 5.55 /
                // 3 = 1.85.
                avg = ((double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count);
                avg = Math.Round(avg, precision);

                // 262 is the key under which the Excel, print and trend-view code later look up
                // this value.
                items.AddTrendItem((UInt16)262,     // LP
                                    max,
                                    avg,
                                    min);
            }

            idx++;
            // The remaining three slots always round to one decimal, matching their 0.1 scaling.
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                // Example: samples 12.3, 12.5 and 12.4 give 37.2 / 3 = 12.4 after rounding.
                avg = ((double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count);
                avg = Math.Round(avg, 1);

                // Stored under 263 whatever the mode flag was while sampling, so one key holds
                // both HP and control-temperature data.
                items.AddTrendItem((UInt16)263,     // HP / control temper
                                    max,
                                    avg,
                                    min);
            }
            idx++;
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count);
                avg = Math.Round(avg, 1);

                // Key 264 must match the key used by the Excel layout and the print columns.
                items.AddTrendItem((UInt16)264,     // Discharge temper
                                    max,
                                    avg,
                                    min);
            }
            idx++;
            // This is the OP slot. TrendDataLogging may have zeroed its count, and if so no OP
            // entry is added.
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                max = controller.loggingDataForStatus[idx].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[idx].min;
                min = Math.Round(min, 1);

                avg = ((double)controller.loggingDataForStatus[idx].sum / controller.loggingDataForStatus[idx].count);
                avg = Math.Round(avg, 1);

                // OP is stored under 267, not 265 or 266, matching GetTrendDataItemAddress index
                // 3.
                items.AddTrendItem((UInt16)267,     // OP
                                    max,
                                    avg,
                                    min);
            }

            // Runs after all four slots are read, so the summary is taken before the buffer is
            // handed to ClearLoggingBuffer.
            controller.ClearLoggingBuffer();
            // Stamps the start of the next logging period with the current time, so the next
            // summary covers samples from this call onward.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Daily report에 데이터 출력
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            // The layout and the values are written to the same block of columns starting at
            // datum.
            try
            {
                // Draws the header and borders first; the values written next fill the cells
                // inside that frame.
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each controller takes four columns, so datum moves on by 4 only when both steps
                // succeed. After an exception datum is left unchanged and false is returned.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Label for the 263 series. It depends on connection state and the recent_data[4] mode
            // flag, as in the other header builders.
            ExcelDraw.ExcelTrenditems HPItem;
            if (!controller.IsConnected)
                HPItem = new ExcelDraw.ExcelTrenditems("HP/" + Res2Str("control_temper"), (UInt16)263) { horizontalWidth = 13 };
            else
            {
                // 0 labels the series as HP; any other value labels it as control temperature.
                if(controller.recent_data[4] == 0) // HP
                    HPItem = new ExcelDraw.ExcelTrenditems("HP", (UInt16)263);
                else
                    HPItem = new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), (UInt16)263) { horizontalWidth = 10 };
            }

            // The four items are listed in the same order and under the same addresses as the
            // trend summary: 262, 263, 264, 267.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems("LP", (UInt16)262),
                HPItem,
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), (UInt16)264) { horizontalWidth = 13 },
                new ExcelDraw.ExcelTrenditems(Res2Str("op"), (UInt16)267),
            });

            return group;
        }
        #endregion
        #region Excel processing

        /// <summary>
        /// datum is a column index. Row 4 holds the controller name across four columns, rows 5 to
        /// 6 hold one item label per column, and record rows start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Common.Controller controller)
        {
            // Returns without drawing when no worksheet is given; ExcelPrintDataForDaily has the
            // same guard.
            if (ws == null) return; 

            int datum2 = 0;
            String address = string.Empty;

            // The name cell spans columns datum to datum+3 in row 4, one column for each of the
            // four trend items.
            datum2 = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    controller.Name);

            datum2 = datum;
            // Each item label merges rows 5 and 6 within one column. LP sits in column datum, and
            // each later label moves datum2 one column right.
            address = ExcelCellBase.GetAddress(5, datum, 6, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    "LP");
            datum2 += 1;

            address = ExcelCellBase.GetAddress(5, datum2, 6, datum2);
            ws.Cells[address].Merge = true;
			// The label choice matches ExcelExportTemplate: a combined label while disconnected,
			// otherwise based on recent_data[4].
			if (!controller.IsConnected)
				SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
					 "HP/" + Res2Str("control_temper"));
			else
            {
                if (controller.recent_data[4] == 0) // HP
                    SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        "HP");
                else
                    SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
					    Res2Str("control_temper"));
            }
            datum2 += 1;

            address = ExcelCellBase.GetAddress(5, datum2, 6, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
			    Res2Str("discharge_temper"));
            datum2 += 1;

            address = ExcelCellBase.GetAddress(5, datum2, 6, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
			    Res2Str("op"));

            datum2 = datum + 3;
            // Outer frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // four columns, enough for one row per record.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datum2), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2),
                ExcelBorderStyle.Thin);

            datum2 = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, datum2);
            // Thin top and bottom lines on row 5 separate the name row from the label rows.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datum2 = datum;
            datum2 += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, datum2);
            // Bottom line under row 6 separates the labels from the data rows.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Left and right lines on column datum+1, plus a right line on datum+2, draw the
            // vertical dividers between all four item columns.
            address = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            datum2 = datum + 3;
            // Dotted lines go between record rows 7 onward. The loop stops one short so the last
            // row's bottom edge is left to the outer frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, datum2);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes the avg of each hourly or slot record. Row i+7 matches record i, and each item
        /// has its own column in the 262, 263, 264, 267 order.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null) return;

            // A null log writes nothing but still leaves the layout drawn by
            // ExcelBaseLayoutForDaily.
            if (logValues == null) return;

            int datum2 = datum;
            String address = string.Empty;

            // Reused for each of the four item arrays looked up below.
            LogValue[] val;

            // An item missing from the log leaves its column empty; datum2 still advances, so the
            // later items stay in their own columns.
            if (logValues.ContainsKey((UInt16)262))
            {
                val = null;
                if (logValues.TryGetValue((UInt16)262, out val))
                {
                    if (val != null)
                    {
                        // Assumes each array has at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // since the loop indexes up to that count.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records marked set are written, so gaps in the log show as
                            // blank cells, not zeros.
                            if (val[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum2); SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                    val[i].avg);
                            }
                        }
                    }
                }
            }
            // Moves to the next column for the 263 series.
            datum2 += 1;

            if (logValues.ContainsKey((UInt16)263))
            {
                val = null;
                if (logValues.TryGetValue((UInt16)263, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum2); SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                    val[i].avg);
                            }
                        }
                    }
                }
            }
            // Moves to the next column for the 264 series.
            datum2 += 1;

            if (logValues.ContainsKey((UInt16)264))
            {
                val = null;
                if (logValues.TryGetValue((UInt16)264, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum2); SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                    val[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the last column, which holds the 267 (OP) series.
            datum2 += 1;

            if (logValues.ContainsKey((UInt16)267))
            {
                val = null;
                if (logValues.TryGetValue((UInt16)267, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum2); SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                                    val[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Trend data View processing

        /// <summary>
        /// Fills the trend-view label list. Returns -1 for a null list, otherwise the number of
        /// labels added.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<String> items)
        {
            // Returns -1 when no list is supplied, as CheckWarningData does.
            if (items == null) return -1;

            // Clears first so repeated calls do not pile up labels.
            items.Clear();
            items.Add("LP");
			// While disconnected the combined HP/control-temperature label is used.
			if (!controller.IsConnected)
				items.Add("HP/" + Res2Str("control_temper"));
			else
            {
                // When connected and recent_data[4] is neither 0 nor 1, no second label is added
                // and the method returns 3.
                if (controller.recent_data[4] == 0) // HP
                    items.Add("HP");
                else if (controller.recent_data[4] == 1)
                    items.Add(Res2Str("control_temper"));
            }
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("op"));

            return items.Count();
        }
        /// <summary>
        /// Maps a trend-view index to the address key used in the logs. Indices 0 to 3 follow the
        /// label order of GetTrendDataItems.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 3 returns UInt16.MaxValue, which matches none of the logged
            // keys.
            UInt16 addr = UInt16.MaxValue;

            if (index == 0) addr = 262;  // Low Pressure
            else if (index == 1) addr = 263;  // High Pressure control temper
            else if (index == 2) addr = 264;  // Discharge Temper
            else if (index == 3) addr = 267;  // OP

            return addr;
        }
        #endregion
        #region for Polling time address
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion

        #region for PT_DONGBU specific function

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #endregion

        #region for Printing data
        /// <summary>
        /// 200 equals the four print columns of 50 each used by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from the top: controller name from y 70, 30 high, then a 20-high item label
            // row and a 20-high "measure" row. Data starts at y 140.
            int topoffset = 70;
            int printPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topoffset, printPageWidth, 30, mSFAlignmentCenter);
            topoffset += 30;
            // Item columns are 50 wide at leftOffset, +50, +100 and +150, in the order 262, 263,
            // 264, 267.
            DrawTextWithRect(Res2Str("LP"), g, mNormalFont, leftOffset, topoffset, 50, 20, mSFAlignmentCenter);
			// Second column label follows the same connection and recent_data[4] rules as
			// GetTrendDataItems. It is left blank when the flag is neither 0 nor 1.
			if (!controller.IsConnected)
				DrawTextWithRect("HP/" + Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topoffset, 50, 20, mSFAlignmentCenter);
			else
            {
                if (controller.recent_data[4] == 0) // HP
                    DrawTextWithRect("HP", g, mNormalFont, leftOffset + 50, topoffset, 50, 20, mSFAlignmentCenter);
                else if (controller.recent_data[4] == 1)
                    DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 50, topoffset, 50, 20, mSFAlignmentCenter);
            }
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 150, topoffset, 50, 20, mSFAlignmentCenter);

            topoffset += 20;
            // One "measure" sub-header under each of the four item columns.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topoffset, 50, 20, mSFAlignmentCenter);

            topoffset += 20;
            int length = topoffset;
            // extended is passed by value and is false at every step, so each call moves
            // leftOffset on by 50, matching the header cells above.
            bool extended = false;

            // Each call draws one item's column from topoffset downward for the given page, then
            // moves to the next column.
            PrintLogDataItem(g, (ushort)262, logValues, leftOffset, topoffset, extended, PageNo); leftOffset += extended ? 100 : 50; extended = false;          // Low Pressure
            PrintLogDataItem(g, (ushort)263, logValues, leftOffset, topoffset, extended, PageNo); leftOffset += extended ? 100 : 50; extended = false;         // High Pressure control temper
            PrintLogDataItem(g, (ushort)264, logValues, leftOffset, topoffset, extended, PageNo); leftOffset += extended ? 100 : 50; extended = false;   // Discharge Temper
            PrintLogDataItem(g, (ushort)267, logValues, leftOffset, topoffset, extended, PageNo);      // OP
        }
        #endregion

        #region for UI

        public BaseDetailView GetDetailView(Controller controller)
        {
            // Builds the detail view for this controller and calls InitializeUI before handing it
            // back.
            BaseDetailView view = new DetailView.DV_SCCoolerStepPressureV456(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Builds the list item with placeholder text such as "-0Bar" and "-0℃".
            // UpdateUIForControllerItem replaces it once a packet arrives.
            return new ControllerItem(
                                        controller.ConverterID,
                                        controller.ID,
                                        controller.Name,
                                        "LP",                   //cur_unitValue1EValue
                                        "-0Bar",                //cur_unitValue1Value,
                                        "HP",                   //cur_unitValue2EValue
                                        "-0Bar",                //cur_unitValue2Value,
                                        Res2Str("discharge_temper"),             //cur_unitValue3EValue
                                        "-0℃",                  //cur_unitValue3Value,
                                        Res2Str("current_step"),       //Step %
                                        "",                     //cur_unitValue4Value,
                                        (UInt16)4,
                                        false,
                                        false,
                                        false
                                        );
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missing reply the item resets its own display through InitDataForNoReply; this
            // protocol adds nothing extra.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            Int16 values;

            // Low pressure is read as signed. A register 245 value of 0 shows two decimals, so raw
            // 125 reads "1.25Bar"; any other value shows one decimal, "12.5Bar".
            values = CalAddress.mGetConverterAddrToInt16(packet, 262);       // Low Pressure
            if (CalAddress.mGetConverterAddrToUInt16(packet, 245) == 0)
                item.Value1Current = string.Format("{0:F2}Bar", values * 0.01);
            else
                item.Value1Current = string.Format("{0:F1}Bar", values * 0.1);

            values = CalAddress.mGetConverterAddrToInt16(packet, 263);       // High Pressure control temper
            // Register 204 sets what the second value means. 0 shows it as HP in Bar; any other
            // value shows it as control temperature in ℃, with the same 0.1 scaling either way.
            if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0) // HP
            {
                item.Value2Name = "HP";
                item.Value2Current = string.Format("{0:F1}Bar", values * 0.1);
            }
            else
            {
                item.Value2Name = Res2Str("control_temper");
                item.Value2Current = string.Format("{0:F1}℃", values * 0.1); ;
            }

            values = CalAddress.mGetConverterAddrToInt16(packet, 264);       // Discharge Temper
            // Discharge temperature scaled by 0.1; raw 853 shows "85.3℃".
            item.Value3Current = string.Format("{0:F1}℃", values * 0.1);

            // Current step 0 to 4 is shown as text. Steps 1 to 3 map to different percentages
            // depending on register 204. For example, step 2 shows "40%" when 204 is 0, otherwise
            // "50%".
            values = CalAddress.mGetConverterAddrToInt16(packet, 265);       // Current Step
            // Step values outside 0 to 4 leave Value4Current as it was.
            switch (values)
            {
                case 0: item.Value4Current = Res2Str("waiting"); break;
                case 1:
                    if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0) // HP
                        item.Value4Current = Res2Str("running");
                    else
                        item.Value4Current = "25%";
                    break;
                case 2:
                    if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0) // HP
                        item.Value4Current = "40%";
                    else
                        item.Value4Current = "50%";
                    break;
                case 3:
                    if (CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0) // HP
                        item.Value4Current = "70%";
                    else
                        item.Value4Current = "75%";
                    break;
                case 4: item.Value4Current = "100%"; break;
            }

            // Running and warning flags are copied from the controller, not decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet was received, so the item is marked connected.
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_SCDDC400STEPPRESSUREV456001 instance,
            // which gets the same packet.
            FPP_SCDDC400STEPPRESSUREV456001.Instance.UpdateFPP(panel, controller, packet);
        }

        #region 제어버튼
        public void RunControl(Controller controller, bool bRun)
        {
            // Calls ChangeBit with address 255, the value 1 and bRun, passing the run_handling
            // resource text and the Run/Stop strings along with them.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)255, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            return;
        }

        #endregion

        #endregion
    }
}
