/*
 * Implements the protocol handlers for one controller type. It decodes raw status packets into
 * run, warning and alarm states, turns register writes into log text, and builds trend, Excel,
 * print and on-screen views of the same five measured items. Those items are keyed by the
 * addresses 250, 251, 252, 257 and 258, always in that order: three setting/measure pairs, then
 * two measure-only values. The same order appears in the trend slots 0 to 4, the Excel and print
 * column layouts, and the item lists. Trend statistics are built in two steps: TrendDataLogging
 * accumulates max, min, sum and count per slot in the controller's loggingDataForStatus on each
 * sample, and SummaryTrendData turns them into TrendLogItems and then clears that buffer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Drawing;
using System.Drawing.Printing;

using Common;
using XLanguage;
using Util;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no per-controller fields of its own; each method works on the Controller, packet or
    /// buffers passed to it, plus the formatting members it inherits.
    /// </summary>
    public class PT_UC2013T_BHV121 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread taking the unlocked fast path in Instance() reads the
        /// published reference and not a stale null.
        /// </summary>
        private static volatile PT_UC2013T_BHV121 _instance = null;
        /// <summary>
        /// Lock object used only while the first instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: once the instance exists, callers return it without taking the
        /// lock, and the lock is only contended during first creation.
        /// </summary>
        public static PT_UC2013T_BHV121 Instance()
        {
            if (null == _instance)
            {
                lock (syncRoot)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // outer check from each constructing an instance.
                    if (null == _instance) _instance = new PT_UC2013T_BHV121();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log message for a written register from its address and new value, choosing
        /// the wording per address; for example address 213 with value 2 gives itemName, the
        /// "changed" text, then the "hotgas" resource text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string szRetVal = string.Empty;

            switch (address)
            {
                // These addresses print the raw value followed by its unit, e.g. value 5.5 with
                // unit "℃" becomes "name changed : 5.5℃".
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 222:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                case 242:
                case 243:
                case 259:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:

                    szRetVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 211:
                case 212:
                    // For these addresses a value of 0 is shown as the "unused" text instead of a
                    // number; any other value prints with its unit as above.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));  
                    else
                        szRetVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213:
                    // Address 213 is a four-way mode selector; values other than 0, 1, 2 or 3
                    // match no branch and leave the result empty.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 3.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 214:
                    // Address 214 is a two-way switch: 0 reads as manual and every other value as
                    // auto.
                    szRetVal = string.Format("{0} 변경 : {1}", itemName, (value == 0.0d) ? Res2Str("manual") : Res2Str("auto"));       
                    break;
                case 215:
                    // For address 215 a value of 0 is shown as the fixed text LP instead of a
                    // number.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} 변경 : LP", itemName, itemUnit);                             
                    else
                        szRetVal = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 240:
                case 241:
                    // Addresses 240 and 241 are on/off flags: 0 is unused and any non-zero value
                    // is used.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 260:
                    // Address 260 selects between humidify (0) and dehumidify (1); other values
                    // leave the result empty.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 1.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));            
                    break;
                case 261:
                    // Address 261 selects cycle (0) or hours (1); other values leave the result
                    // empty.
                    if (value == 0.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1.0d)
                        szRetVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hours"));            
                    break;
            }
            
            // An address not listed above, or a value no branch accepts, returns string.Empty.
            return szRetVal;
        }
        /// <summary>
        /// Expands the two alarm bytes of a status packet into numbered alarm texts in items and
        /// returns how many bits are set, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The null check on items happens before data is read, so a null list returns -1
            // without touching the packet.
            if (null == items) return -1;
            // Clearing first is needed because Dictionary.Add throws on a key left over from an
            // earlier call.
            items.Clear();

            // Byte 98 maps bit n to key n; for example data[98] = 0x05 sets bits 0 and 2 and adds
            // keys 0 (FAN) and 2 (LP).
            UInt16 ofs = 98;
            if ((data[ofs] & 0x01) > 0) items.Add(0, "FAN 경보");
            if ((data[ofs] & 0x02) > 0) items.Add(1, "COMP 경보");
            if ((data[ofs] & 0x04) > 0) items.Add(2, "LP 경보");
            if ((data[ofs] & 0x08) > 0) items.Add(3, "HP 경보");
            if ((data[ofs] & 0x10) > 0) items.Add(4, "물순환 경보");
            if ((data[ofs] & 0x20) > 0) items.Add(5, "브라인펌프 경보");
            if ((data[ofs] & 0x40) > 0) items.Add(6, "순환펌프 경보");
            if ((data[ofs] & 0x80) > 0) items.Add(7, Res2Str("alarm_low_temper"));

            // Byte 97 maps bit n to key n + 8, so both bytes together give keys 0 to 15 and the
            // return value ranges from 0 to 16.
            ofs = 97;
            if ((data[ofs] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[ofs] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[ofs] & 0x04) > 0) items.Add(10, "실내온/습도센서경보");
            if ((data[ofs] & 0x08) > 0) items.Add(11, "브라인센서경보");
            if ((data[ofs] & 0x10) > 0) items.Add(12, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[ofs] & 0x20) > 0) items.Add(13, "실내습도센서경보");
            if ((data[ofs] & 0x40) > 0) items.Add(14, "품온온도센서경보");
            if ((data[ofs] & 0x80) > 0) items.Add(15, "토출온도센서경보");          

            return items.Count();

        }

        /// <summary>
        /// Only bit 0 of byte 96 decides the running state; the other bits of that byte are ignored
        /// here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //운전/정지
            if ((data[96] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reads the same two bytes as CheckWarningData, so this returns true exactly when that
        /// method would report at least one alarm.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[97] > 0 || data[98] > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one sample per call to the five trend slots in loggingDataForStatus, each keeping
        /// max, min, sum and count of a raw reading scaled by 0.1; e.g. recent_data[50] = 235 adds
        /// 23.5 to slot 0.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double fval = controller.recent_data[50] * 0.1; //실내온도                   
            // The first sample of a slot seeds max, min and sum directly, so the 0 left in them by
            // a cleared buffer never counts as a minimum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fval;
                controller.loggingDataForStatus[0].min = fval;
                controller.loggingDataForStatus[0].sum = fval;
            }
            else
            {
                if (fval > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = fval;
                if (fval < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = fval;
                controller.loggingDataForStatus[0].sum += fval;
            }
            // count is incremented after the update so the seeding branch runs exactly once per
            // slot per interval.
            controller.loggingDataForStatus[0].count++;

            fval = controller.recent_data[51] * 0.1; //실내습도                   
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fval;
                controller.loggingDataForStatus[1].min = fval;
                controller.loggingDataForStatus[1].sum = fval;
            }
            else
            {
                if (fval > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = fval;
                if (fval < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = fval;
                controller.loggingDataForStatus[1].sum += fval;
            }
            controller.loggingDataForStatus[1].count++;

            fval = controller.recent_data[52] * 0.1; //브라인온도                   
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = fval;
                controller.loggingDataForStatus[2].min = fval;
                controller.loggingDataForStatus[2].sum = fval;
            }
            else
            {
                if (fval > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = fval;
                if (fval < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = fval;
                controller.loggingDataForStatus[2].sum += fval;
            }
            controller.loggingDataForStatus[2].count++;

            // Slot 3 is only sampled while recent_data[40] is non-zero; otherwise its count drops
            // to 0, which discards the interval so far and makes the next sample reseed max, min
            // and sum.
            if (controller.recent_data[40] > 0)
            {
                fval = controller.recent_data[57] * 0.1; //품온온도                   
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = fval;
                    controller.loggingDataForStatus[3].min = fval;
                    controller.loggingDataForStatus[3].sum = fval;
                }
                else
                {
                    if (fval > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = fval;
                    if (fval < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = fval;
                    controller.loggingDataForStatus[3].sum += fval;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;

            // Slot 4 follows the same rule as slot 3, gated by recent_data[41].
            if (controller.recent_data[41] > 0)
            {
                fval = controller.recent_data[58] * 0.1; //토출온도                 
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = fval;
                    controller.loggingDataForStatus[4].min = fval;
                    controller.loggingDataForStatus[4].sum = fval;
                }
                else
                {
                    if (fval > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = fval;
                    if (fval < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = fval;
                    controller.loggingDataForStatus[4].sum += fval;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
                controller.loggingDataForStatus[4].count = 0;
        }

        /// <summary>
        /// Converts the accumulated slot statistics into one TrendLogItems entry per slot that has
        /// samples, then resets the buffer for the next interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxFval = 0.0d;
            double minFval = 0.0d;
            double avgFval = 0.0d;
            TrendLogItems pItems = new TrendLogItems(controller);

            // Slot 0 is reported under address 250; slots 1 to 4 map to 251, 252, 257 and 258 in
            // the blocks below.
            if (controller.loggingDataForStatus[0].count > 0)//250
            {
                maxFval = controller.loggingDataForStatus[0].max;
                maxFval = Math.Round(maxFval, 1);
                minFval = controller.loggingDataForStatus[0].min;
                minFval = Math.Round(minFval, 1);
                // The average is sum / count, safe because count > 0 here; e.g. sum 70.5 over 3
                // samples gives 23.5 after rounding to one decimal.
                avgFval = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgFval = Math.Round(avgFval, 1);
                // The first three items also pass a scaled value from recent_data[0], [1] and [7]
                // with true, matching the setting/measure pairs for these addresses in
                // ExcelExportTemplate.
                pItems.AddTrendItem(250, maxFval, avgFval, minFval, (controller.recent_data[0] * 0.1), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxFval = controller.loggingDataForStatus[1].max;
                maxFval = Math.Round(maxFval, 1);
                minFval = controller.loggingDataForStatus[1].min;
                minFval = Math.Round(minFval, 1);
                avgFval = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgFval = Math.Round(avgFval, 1);
                pItems.AddTrendItem(251, maxFval, avgFval, minFval, (controller.recent_data[1] * 0.1), true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxFval = controller.loggingDataForStatus[2].max;
                maxFval = Math.Round(maxFval, 1);
                minFval = controller.loggingDataForStatus[2].min;
                minFval = Math.Round(minFval, 1);
                avgFval = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgFval = Math.Round(avgFval, 1);
                pItems.AddTrendItem(252, maxFval, avgFval, minFval, (controller.recent_data[7] * 0.1), true);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxFval = controller.loggingDataForStatus[3].max;
                maxFval = Math.Round(maxFval, 1);
                minFval = controller.loggingDataForStatus[3].min;
                minFval = Math.Round(minFval, 1);
                avgFval = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgFval = Math.Round(avgFval, 1);
                // Addresses 257 and 258 pass 0 and false, like their measure-only columns in the
                // reports.
                pItems.AddTrendItem(257, maxFval, avgFval, minFval, 0.0d, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxFval = controller.loggingDataForStatus[4].max;
                maxFval = Math.Round(maxFval, 1);
                minFval = controller.loggingDataForStatus[4].min;
                minFval = Math.Round(minFval, 1);
                avgFval = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avgFval = Math.Round(avgFval, 1);
                pItems.AddTrendItem(258, maxFval, avgFval, minFval, 0.0d, false);
            }

            // The buffer must be cleared only after every AddTrendItem call above has read its
            // slot, or the summary would see zero counts.
            controller.ClearLoggingBuffer();
            // Restarts the interval clock so the next summary covers only samples logged after
            // this point.
            controller.first_data_logging_time = System.DateTime.Now;
            return pItems;
        }

        /// <summary>
        /// Writes one controller's daily block, header and borders first, then the logged values,
        /// occupying eight columns from datum; returns false if anything throws.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2013TBHV110Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2013TBHV110Daily(worksheet, datum, log);

                // Moves datum past the eight columns datum to datum + 7 so the next controller's
                // block starts beside this one.
                datum += 8;
            }
            catch
            {
                // Any exception, such as a LogValue array shorter than the report's record count,
                // ends here; datum is then left unchanged because the increment above was skipped.
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strHead = controller.Name;
            // Each pair uses one address twice, true for the setting column and false for the
            // measured one; 257 and 258 have a single column ten units wide.
            ExcelDraw.ExcelTrendGroup retVal = new ExcelDraw.ExcelTrendGroup(strHead, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems("실내온도", new ExcelDraw.ExcelTrenditem[]
            {
                new ExcelDraw.ExcelTrenditem( Res2Str("setting"), 250, true ),
                new ExcelDraw.ExcelTrenditem( Res2Str("measure"), 250, false )
            }),
				new ExcelDraw.ExcelTrenditems("실내습도", new ExcelDraw.ExcelTrenditem[]
            {
                new ExcelDraw.ExcelTrenditem( Res2Str("setting"), 251, true ),
                new ExcelDraw.ExcelTrenditem( Res2Str("measure"), 251, false )
            }),
            new ExcelDraw.ExcelTrenditems("브라인온도", new ExcelDraw.ExcelTrenditem[]
            {
                new ExcelDraw.ExcelTrenditem( Res2Str("setting"), 252, true ),
                new ExcelDraw.ExcelTrenditem( Res2Str("measure"), 252, false )
            }),
            new ExcelDraw.ExcelTrenditems("품온온도", 257){ horizontalWidth=10},
            new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 258){ horizontalWidth=10},
            });
            return retVal;            
        }
        
        /// <summary>
        /// Draws the fixed frame of one daily block; with datum = 1 the title spans A4:H4, the
        /// group headers take A5:B5, C5:D5, E5:F5, G5:G6 and H5:H6, and row 6 holds setting/measure
        /// labels in A to F.
        /// </summary>
        private void ExcelBaseLayoutForUC2013TBHV110Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Without a worksheet nothing is drawn and the caller continues to the data step.
            if (null == ws) return;

            int col, row;
            string address = string.Empty;
     
            // Row 4 is the merged title carrying the controller name across all eight columns.
            col = datum + 7;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText( ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName );


            // The temperature header merges columns datum and datum + 1 on row 5.
            col = datum;
            col++;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Each following pair header starts one column after the previous one ended, and the
            // pre-increment of col makes it two columns wide.
            int x = 5;
            int s = col + 1;
            col = s;
            address = ExcelCellBase.GetAddress(x, s, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            x = 5;
            s = col + 1;
            col = s;
            address = ExcelCellBase.GetAddress(x, s, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "브라인온도");

            // The last two headers are a single column each and merge rows 5 and 6, since they
            // have no setting/measure sub-header.
            x = 5;
            s = col + 1;
            col = s;
            address = ExcelCellBase.GetAddress(x, s, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "품온온도");

            x = 5;
            s = col + 1;
            col = s;
            address = ExcelCellBase.GetAddress(x, s, 6, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            // Row 6 labels the first six columns alternately as setting and measure and fixes
            // their width at 6.63.
            col = datum;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);
            SetExcelText( ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting") );
            ws.Column(col).Width = 6.63;
            
            col++;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);              
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col++;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            col++;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col++;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            col++;
            row = 6;
            address = ExcelCellBase.GetAddress(row, col);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            
            col = datum + 7;
            // The outer border runs from row 4 to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across datum to datum + 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            col = datum + 7;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += 7;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted left borders at datum + 1, + 3 and + 5 separate setting from measure inside
            // each pair, starting at row 6.
            col = datum + 1;
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            col += 2;
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            col += 2;
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left borders at datum + 2, + 4, + 6 and + 7 separate the five groups, starting
            // from the header row 5.
            col = datum + 2;
            address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col += 2;
            address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            col ++;
            address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

   
            // Dotted bottom borders go under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the last data row is left to the outer border.
            col = datum + 7;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

           
        }

        /// <summary>
        /// Fills the data cells of a daily block: record i goes to row i + 7, matching the frame
        /// drawn by the layout method, and only records with bSet are written.
        /// </summary>
        private void ExcelPrintDataForUC2013TBHV110Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws) return;
            // A null log writes nothing, leaving just the frame.
            if (null == logValues) return;         

            int col;
            string address = string.Empty;

            //설정 온도
            col = datum;
            col++;
            // For address 250 the guide value goes to column datum and the average to datum + 1;
            // each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise the
            // index throws and ExcelPrintData returns false.
            if (logValues.ContainsKey(250) == true)
            {
                LogValue[] arrValue = null;
                if (logValues.TryGetValue(250, out arrValue) == true)
                {
                    if (arrValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (arrValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].guide );
                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so advancing it by 2 moves to the humidity pair, with
            // its average in the next column.
            datum+=2;
            col = datum + 1;
            //실내습도
            if (logValues.ContainsKey(251) == true)
            {
                LogValue[] arrValue = null;
                if (logValues.TryGetValue(251, out arrValue) == true)
                {
                    if (arrValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (arrValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].avg );
                            }
                        }
                    }
                }
            }

            // The brine temperature pair takes columns datum + 4 and datum + 5 of the original
            // block.
            datum += 2;
            col = datum + 1;
            //브라인온도
            if (logValues.ContainsKey(252) == true)
            {
                LogValue[] arrValue = null;
                if (logValues.TryGetValue(252, out arrValue) == true)
                {
                    if (arrValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (arrValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 257 writes only its average, into the single column datum + 6.
            datum += 2;
            //품온
            if (logValues.ContainsKey(257) == true)
            {
                LogValue[] arrValue = null;
                if (logValues.TryGetValue(257, out arrValue) == true)
                {
                    if (arrValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (arrValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 258 writes only its average into the last column, datum + 7.
            datum ++;
            //토출온도
            if (logValues.ContainsKey(258) == true)
            {
                LogValue[] arrValue = null;
                if (logValues.TryGetValue(258, out arrValue) == true)
                {
                    if (arrValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (arrValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrValue[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills items with the five trend labels in the index order used by
        /// GetTrendDataItemAddress and returns 5, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (null == items) return -1;
            items.Clear();

            items.Add("실내온도");
            items.Add("실내습도");
            items.Add("브라인온도");
            items.Add("품온온도");
            items.Add(Res2Str("discharge_temper"));


            return items.Count();
        }
        /// <summary>
        /// Maps a trend label index to its address: 0 to 4 give 250, 251, 252, 257 and 258, and any
        /// other index returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 ret = 0xFFFF;
            if (0 == index)
            {
                ret = 250;
            }
            else if (1 == index)
            {
                ret = 251;
            }
            else if (2 == index)
            {
                ret = 252;
            }
            else if (3 == index)
            {
                ret = 257;
            }
            else if (4 == index)
            {
                ret = 258;
            }      
            return ret;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }


        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /**
              * @brief  프린트하는 페이지의 너비를 di단위로 반환한다. 
              */
        public int GetPrintPageWidth()
        {
            // 400 equals the widths drawn by PrintLogData: three 100-wide pairs plus two 50-wide
            // columns.
            return 400;
        }


        /// <summary>
        /// Draws one printed page: a title band at top 70, a group header row and a setting/measure
        /// row, then each item's values from top 120 in columns matching those headers.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {         
            int topOffSet = 70;
            int Width =  GetPrintPageWidth();
            // The title band is 30 high and spans the full page width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffSet, Width, 30, mSFAlignmentCenter);
            topOffSet += 30;

            // Group headers are 100 wide over the setting/measure pairs and 50 wide over the two
            // measure-only items.
            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset + 0, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("실내습도", g, mNormalFont, leftOffset + 100, topOffSet, 100, 20, mSFAlignmentCenter);      
            DrawTextWithRect("브라인온도", g, mNormalFont, leftOffset + 200, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 300, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 350, topOffSet, 50, 20, mSFAlignmentCenter);
            topOffSet += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);      
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffSet, 50, 20, mSFAlignmentCenter);         
            topOffSet += 20;

            int oldTopOffset = topOffSet;
            // bSet tells PrintLogDataItem whether the item has a setting column, and selects the
            // 100 or 50 step to the next column.
            bool bSet = true;

            // Each item is drawn at the current leftOffset, which then advances by that item's
            // width so the values sit under their headers.
            PrintLogDataItem(g, 250, logValues, leftOffset, topOffSet, bSet, PageNo);
            leftOffset += (bSet == true) ? 100 : 50;
            bSet = true;
            
            PrintLogDataItem(g, 251, logValues, leftOffset, topOffSet, bSet, PageNo);
            leftOffset += (bSet == true) ? 100 : 50;
            bSet = true;

            PrintLogDataItem(g, 252, logValues, leftOffset, topOffSet, bSet, PageNo);
            leftOffset += (bSet == true) ? 100 : 50;
            // Addresses 257 and 258 are printed measure-only, so bSet is false and they take 50
            // each.
            bSet = false;

            PrintLogDataItem(g, 257, logValues, leftOffset, topOffSet, bSet, PageNo);
            leftOffset += (bSet == true) ? 100 : 50;
            bSet = false;

            PrintLogDataItem(g, 258, logValues, leftOffset, topOffSet, bSet, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so callers receive a view whose controls
            // already exist.
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_UC2013T_BHV121(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {        
            string val3title = Res2Str("discharge_temper");
            // Creates the list entry with placeholder texts for its labelled values;
            // UpdateUIForControllerItem replaces them when a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "실내온습도",
                "-0℃/-0%", "브라인온도", "-0℃", "품온온도", "-0℃", val3title, "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // A missing reply resets the item through InitDataForNoReply; the controller argument
            // is not used.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Each value is a signed 16-bit word with the high byte first in the packet; swapping
            // into byteValue suits BitConverter on a little-endian machine, e.g. packet[103] =
            // 0x00 and packet[104] = 0xEB give 235, shown as 23.5℃.
            byte[] byteValue = new byte[2];

            byteValue[0] = packet[104];
            byteValue[1] = packet[103];
            Int16 valTemp = BitConverter.ToInt16(byteValue, 0);

            byteValue[0] = packet[106];
            byteValue[1] = packet[105];
            Int16 valHumi = BitConverter.ToInt16(byteValue, 0);

            // Temperature and humidity share one display field; 0xFF9C would read as -100 and show
            // as -10.0.
            item.Value1Current = string.Format("{0:F1}℃/{1:F1}%", valTemp * 0.1, valHumi * 0.1);

            byteValue[0] = packet[108];
            byteValue[1] = packet[107];
            Int16 valTemp2 = BitConverter.ToInt16(byteValue, 0);

            item.Value2Current = string.Format("{0:F1}℃", valTemp2 * 0.1);

            // The third value is decoded and shown only while packet[84] is non-zero; otherwise it
            // is hidden and its old text is left as it was.
            if (packet[84] > 0)
            {
                byteValue[0] = packet[118];
                byteValue[1] = packet[117];
                Int16 valTemp3 = BitConverter.ToInt16(byteValue, 0);

                item.Value3Current = string.Format("{0:F1}℃", valTemp3 * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // The fourth value follows the same rule, gated by packet[86].
            if (packet[86] > 0)
            {
                byteValue[0] = packet[120];
                byteValue[1] = packet[119];
                Int16 valTemp4 = BitConverter.ToInt16(byteValue, 0);

                item.Value4Current = string.Format("{0:F1}℃", valTemp4 * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            item.ShowDefrosting = true;
            // The defrost flag is bit 0x02 of the byte after the position mGetConverterAddressPos
            // returns for address 246.
            int addr = Util.CalAddress.mGetConverterAddressPos(246);
            item.IsDefrosting = (packet[addr + 1] & 0x02) > 0;

            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared FPP_UC2013TBHV110001 instance with the
            // same panel, controller and packet.
            FPPProcess.FPP_UC2013TBHV110001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent as a change of bit 1 at address 246, with "Run" and "Stop" as
            // the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }
        
        public void SetClock(Controller controller)
        {
               // Sends the PC clock as seven values written from address 272: hour, minute,
               // second, day, month, year minus 2000, then weekday.
               DateTime dt = DateTime.Now;
               byte[] sendPacket = GetFC16Packet(controller.ID, 272,
                   new int[]{dt.Hour, dt.Minute,dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek)});

               // If no packet could be built, nothing is queued.
               if (null == sendPacket) return;
               XProtocolManager.Instance().SetCommandForController(controller, sendPacket, sendPacket.Length);
        }

        /// <summary>
        /// Converts DayOfWeek to 0 for Sunday through 6 for Saturday, the same numbers as the
        /// enum's own values.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    // Unreachable for the seven defined days; any other value sent in is treated
                    // as Sunday.
                    return 0;
            }
        }
    }
}
