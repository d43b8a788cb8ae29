/*
 * Implements the controller protocol for one brine chiller model as a lazily created singleton
 * that callers reach through IProcessProtocolData. Raw controller data feeds three paths. Status
 * bytes become running and warning flags and alarm text. Seven scaled registers accumulate into
 * per-slot max/min/sum/count buffers, which SummaryTrendData turns into rounded trend items before
 * clearing them. Four big-endian packet registers become list-view strings. Daily logs keyed by
 * register address are laid out in an Excel sheet or drawn onto a printed page, using one fixed
 * item order shared with the trend name, address and template methods. Setting changes are turned
 * into log messages per register address, and run/stop goes through XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The seven trend items are registers 236, 237, 238, 248, 249, 250 and 266, always in that
    /// order. Several index-based methods depend on that order: trend slots 0–6, trend names,
    /// template groups, Excel columns and print columns. Adding or reordering an item means
    /// changing all of them together.
    /// </summary>
    public class PT_SCBrineChillerSteplessV40 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that the unlocked read in Instance sees a fully constructed object
        /// once another thread has published it.
        /// </summary>
        private static volatile PT_SCBrineChillerSteplessV40 _instance = null;
        private static object syncRoot = new object();

        public static PT_SCBrineChillerSteplessV40 Instance()
        {
            // Double-checked locking. The outer test skips the lock once the instance exists. The
            // inner test stops two threads that both passed the outer test from each creating an
            // instance.
            if (_instance == null) lock (syncRoot) if (_instance == null) _instance = new PT_SCBrineChillerSteplessV40();

            return _instance;
        }

        /// <summary>
        /// Returns the log text for writing value to the setting at address. An address not in any
        /// case, or address 209 with a value outside 0–5, yields an empty string. Tests are exact
        /// equality on the double, so for example 0.5 takes the non-zero branches.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retMessage = string.Empty;
            switch(address)
            {
                // Numeric settings print the raw value followed by the unit. For example, itemName
                // "X", value 7 and unit "℃" give "X", the Res2Str text for "changed", " : 7℃".
                case 201: case 202: case 211: case 212: case 213: case 214: case 215: case 216: case 217: case 218:
                case 219: case 220: case 221: case 222: case 223: case 240: case 241: case 242: case 243: case 244:
                case 245: case 246: case 247: case 251: case 252: case 261: case 262: case 269: case 270: case 272:
                case 273: case 274: case 275: case 276: case 280: case 281: case 282: case 283: case 284: case 287:
                    retMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero here prints the Res2Str "unused" text instead of a number. Any other value
                // is formatted like the numeric group above, value plus unit.
                case 205: case 206: case 253: case 254: case 256:
                    if (value == 0) retMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-way choice: zero gets one fixed label and every other value gets the second.
                case 208:
                    if (value == 0) retMessage = string.Format("{0} 변경 : 기본", itemName);
                    else retMessage = string.Format("{0} 변경 : 자동", itemName);
                    break;

                // Picks one of six fixed labels for values 0 through 5. No branch sets the message
                // for other values, so those return an empty string.
                case 209:
                    if (value == 0) retMessage = string.Format("{0} 변경 : 미쓰비시", itemName);
                    else if (value == 1) retMessage = string.Format("{0} 변경 : 히타치", itemName);
                    else if (value == 2) retMessage = string.Format("{0} 변경 : REF", itemName);
                    else if (value == 3) retMessage = string.Format("{0} 변경 : 롤텍", itemName);
                    else if (value == 4) retMessage = string.Format("{0} 변경 : 푸쉥", itemName);
                    else if (value == 5) retMessage = string.Format("{0} 변경 : 한벨", itemName);
                    break;

                // On/off flags: zero maps to the "unused" resource text and any non-zero value to
                // "used".
                case 257: case 260: case 264: case 277:
                    if (value == 0) retMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 263:
                    if (value == 0) retMessage = string.Format("{0} 변경 : 마스터", itemName);
                    else retMessage = string.Format("{0} 변경 : 슬레이브", itemName);
                    break;

                // Zero uses the Res2Str "step" text; any other value uses a fixed label.
                case 271:
                    if (value == 0) retMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else retMessage = string.Format("{0} 변경 : 스텝레스", itemName);
                    break;

                // Zero maps to the ON label and any other value to OFF, the reverse sense of the
                // flags handled at 257.
                case 278: case 279:
                    if (value == 0) retMessage = string.Format("{0} 변경 : ON", itemName);
                    else retMessage = string.Format("{0} 변경 : OFF", itemName);
                    break;
            }
            return retMessage;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits in data bytes 65 to 68 and returns how many were
        /// found, or -1 when items is null. Each key from 0 to 22 is tied to one fixed bit, so a
        /// caller can use the key to identify the alarm. For example, byte 68 = 0x05 adds keys 8
        /// and 10, and returns 2 when no other bits are set.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first keeps entries from an earlier call from mixing in. Each key is added
            // at most once per call, so Add never meets a duplicate key.
            items.Clear();
            // Bytes are read in the order 66, 65, 68, 67, which follows the key numbering rather
            // than the byte order.
            UInt16 curReg = 66;
            if ((data[curReg] & 1) > 0) items.Add(0, "토출가스이상");
            if ((data[curReg] & 2) > 0) items.Add(1, "펌프알람");
            if ((data[curReg] & 4) > 0) items.Add(2, "오일누적경보");
            if ((data[curReg] & 8) > 0) items.Add(3, "브라인 입구 센서 경보");
            if ((data[curReg] & 0x10) > 0) items.Add(4, "브라인 출구 센서 경보");
            if ((data[curReg] & 0x20) > 0) items.Add(5, "냉수 출구 센서 경보");
            // Key 6 comes from bit 0x80. The keys stay consecutive even though the masks in this
            // byte jump from 0x20 to 0x80.
            if ((data[curReg] & 0x80) > 0) items.Add(6, "냉수 입구 센서 경보");

            curReg = 65;
            if ((data[curReg] & 1) > 0) items.Add(7, "브라인 출구 과냉 경보");

            curReg = 68;
            if ((data[curReg] & 1) > 0) items.Add(8, "고압설정 경보");
            if ((data[curReg] & 2) > 0) items.Add(9, "저압설정 경보");
            if ((data[curReg] & 4) > 0) items.Add(10, "응축기 경보");
            if ((data[curReg] & 8) > 0) items.Add(11, "물흐름 경보");
            if ((data[curReg] & 0x10) > 0) items.Add(12, "콤프과전류 경보");
            if ((data[curReg] & 0x20) > 0) items.Add(13, "차압 경보");
            if ((data[curReg] & 0x40) > 0) items.Add(14, "LP센서 경보");
            if ((data[curReg] & 0x80) > 0) items.Add(15, "HP센서 경보");

            curReg = 67;
            // In byte 67 the key numbering starts at bit 0x02; bit 0x01 of this byte adds no
            // entry.
            if ((data[curReg] & 2) > 0) items.Add(16, "제어센서 경보");
            if ((data[curReg] & 4) > 0) items.Add(17, "토출센서 경보");
            if ((data[curReg] & 0x08) > 0) items.Add(18, "냉매 경보");
            if ((data[curReg] & 0x10) > 0) items.Add(19, "고압스위치 경보");
            if ((data[curReg] & 0x20) > 0) items.Add(20, "오일레벨 경보");
            // The only alarm label here taken through Res2Str rather than fixed text.
            if ((data[curReg] & 0x40) > 0) items.Add(21, Res2Str("alarm_rp"));
            if ((data[curReg] & 0x80) > 0) items.Add(22, "토출고온 경보");


            return items.Count();
        }

        /// <summary>
        /// Running is any non-zero value in byte 64, not one particular bit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            if (data[64] > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            // Reads the same four bytes as CheckWarningData but tests whole bytes rather than
            // individual bits.
            if (data[65] > 0 || data[66] > 0 || data[67] > 0 || data[68] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample of each trend register to its slot in controller.loggingDataForStatus,
        /// slot order 236, 237, 238, 248, 249, 250, 266. The recent_data index is the register
        /// address minus 200, as the trailing numbers show. Each slot keeps a running max, min, sum
        /// and count until SummaryTrendData reads and clears it.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Slot 0 is scaled by 0.01 and every other slot by 0.1. For example, a raw 125 becomes
            // 1.25 here but 12.5 in slot 1.
            double value = controller.recent_data[36] * 0.01; // 236
            // A count of zero marks an empty slot, so the first sample seeds max, min and sum.
            // Without this, values left from before the last clear would win the comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count rises after every sample, seed or update, so sum / count is the mean of
            // all samples since the last clear.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[37] * 0.1; // 237          
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // 238
            value = controller.recent_data[38] * 0.1; // 토출가스온도         
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            value = controller.recent_data[48] * 0.1; // 248 브라인 입구 온도         
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;

            value = controller.recent_data[49] * 0.1; // 249 브라인 출구 온도          
            if (controller.loggingDataForStatus[4].count == 0)
            {
                controller.loggingDataForStatus[4].max = value;
                controller.loggingDataForStatus[4].min = value;
                controller.loggingDataForStatus[4].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;
                controller.loggingDataForStatus[4].sum += value;
            }
            controller.loggingDataForStatus[4].count++;

            value = controller.recent_data[50] * 0.1; // 250 냉수 출구 온도          
            if (controller.loggingDataForStatus[5].count == 0)
            {
                controller.loggingDataForStatus[5].max = value;
                controller.loggingDataForStatus[5].min = value;
                controller.loggingDataForStatus[5].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;
                controller.loggingDataForStatus[5].sum += value;
            }
            controller.loggingDataForStatus[5].count++;

            // Register 266 is read from recent_data[66], outside the 248–250 run read just above.
            value = controller.recent_data[66] * 0.1; // 266 냉수 입구 온도       
            if (controller.loggingDataForStatus[6].count == 0)
            {
                controller.loggingDataForStatus[6].max = value;
                controller.loggingDataForStatus[6].min = value;
                controller.loggingDataForStatus[6].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = value;
                if (value < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = value;
                controller.loggingDataForStatus[6].sum += value;
            }
            controller.loggingDataForStatus[6].count++;
        }

        /// <summary>
        /// Turns each slot holding samples into one trend item, with max, average and min rounded
        /// to one decimal. A slot with count zero adds nothing, so the result can hold fewer than
        /// seven entries. It ends by calling controller.ClearLoggingBuffer and resetting
        /// first_data_logging_time, so each call summarises the samples gathered since the previous
        /// one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems ret = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Rounding to one decimal also applies to slot 0, which was scaled by 0.01. For
                // example, max 1.27 becomes 1.3 and min 1.23 becomes 1.2.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average divides the unrounded sum by the count and is rounded only
                // afterwards. For example, samples 12.3 and 12.6 give 24.9 / 2 = 12.45 before
                // rounding.
                avg = ((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                // The fifth argument is the current setting, read live from recent_data[2] with
                // the same 0.01 scale as slot 0. True is passed only together with such a setting
                // value; items without one pass 0 and false.
                ret.AddTrendItem(236, max, avg, min, controller.recent_data[2] * 0.01, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);
                // The setting for 237 comes from recent_data[1], scaled by 0.1.
                ret.AddTrendItem(237, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);
                ret.AddTrendItem(238, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 1);
                ret.AddTrendItem(248, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count);
                avg = Math.Round(avg, 1);
                ret.AddTrendItem(249, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count);
                avg = Math.Round(avg, 1);
                // The setting for 250 comes from recent_data[51], the register right after 250's
                // own.
                ret.AddTrendItem(250, max, avg, min, controller.recent_data[51] * 0.1, true);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count);
                avg = Math.Round(avg, 1);
                ret.AddTrendItem(266, max, avg, min, 0, false);
            }

            // Clearing after the read starts the next period, and first_data_logging_time marks
            // when that period began.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ret;
        }

        /// <summary>
        /// Fills one ten-column block of the daily report starting at column datum: first the frame
        /// and headers, then the log values. On success datum moves past the block for the next
        /// controller. Any exception from either step returns false, and datum is not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForSCScrewCoolerBrineChillerStepV40Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCScrewCoolerBrineChillerStepV40Daily(worksheet, datum, log);
                // Ten columns: LP and HP setting/measure (4), the discharge gas temperature and
                // the brine inlet and outlet (3), cold water outlet setting/measure (2), and cold
                // water inlet (1).
                datum += 10;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Builds the Excel trend-chart description in the shared item order. LP, HP and the cold
        /// water outlet each carry a setting series (flag true) and a measured series (flag false)
        /// for the same address, matching the three addresses that get a setting in
        /// SummaryTrendData. The other four are single series with horizontalWidth 14.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string Name = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup template;

            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[7];
            items[0] = new Common.ExcelDraw.ExcelTrenditems("LP", new Common.ExcelDraw.ExcelTrenditem[2]
                {    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 236, true)
                ,    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 236, false)
                });

            items[1] = new Common.ExcelDraw.ExcelTrenditems("HP", new Common.ExcelDraw.ExcelTrenditem[2]
                {    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 237, true)
                ,    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 237, false)
                });

            items[2] = new Common.ExcelDraw.ExcelTrenditems("토출가스 온도", 238)
            {
                horizontalWidth = 14
            };

            items[3] = new Common.ExcelDraw.ExcelTrenditems("브라인 입구 온도", 248)
            {
                horizontalWidth = 14,
            };

            items[4] = new Common.ExcelDraw.ExcelTrenditems("브라인 출구 온도", 249)
            {
                horizontalWidth = 14,
            };

            items[5] = new Common.ExcelDraw.ExcelTrenditems("냉수 출구 온도", new Common.ExcelDraw.ExcelTrenditem[2]
                {    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 250, true)
                ,    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 250, false)
                });

            items[6] = new Common.ExcelDraw.ExcelTrenditems("냉수 입구 온도", 266)
            {
                horizontalWidth = 14
            };

            template = new ExcelDraw.ExcelTrendGroup(Name, items);

            return template;
        }

        /// <summary>
        /// Draws the static frame of a block. Row 4 holds the controller name merged over columns
        /// datum..datum+9, row 5 the item names, and row 6 the setting/measure captions. Rows 7 to
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT are the record rows filled by the data method.
        /// ExcelCellBase.GetAddress takes the row first and the column second, so y in this method
        /// is a column.
        /// </summary>
        private void ExcelBaseLayoutForSCScrewCoolerBrineChillerStepV40Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int y;
            string address = string.Empty;

            // datum + 9 is the last of the ten columns; the same bound marks the right edge of
            // every full-width range below.
            y = datum + 9;
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);
  
            y = datum;
            // The LP header spans columns datum and datum+1, its setting and measure columns.
            ++y;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "LP");

            int x = 5;
            y = y + 1;
            // Arguments evaluate left to right, so the start column is y before ++y and the end
            // column is y after it. With y = datum+2 this merges datum+2..datum+3 and leaves y at
            // datum+3.
            address = ExcelCellBase.GetAddress(x, y, 5, ++y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "HP");

            x = 5;
            y = y + 1;
            // Single-column items: discharge gas at datum+4, then brine inlet at datum+5 and brine
            // outlet at datum+6.
            address = ExcelCellBase.GetAddress(x, y, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "토출가스온도");

            x = 5;
            y = y + 1;
            address = ExcelCellBase.GetAddress(x, y, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "B-입구온도");

            x = 5;
            y = y + 1;
            address = ExcelCellBase.GetAddress(x, y, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "B-출구온도");

            x = 5;
            y = y + 1;
            // The same ++y step makes the cold water outlet span datum+7..datum+8.
            address = ExcelCellBase.GetAddress(x, y, 5, ++y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "냉수출구온도");

            x = 5;
            y = y + 1;
            address = ExcelCellBase.GetAddress(x, y, 5, y);
            ws.Cells[address].Merge = true;
            // Cold water inlet closes the block at datum+9.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "냉수입구온도");


            // Walks the ten columns again along row 6. Setting columns and the paired measure
            // columns get width 6.63. The single-value measure columns (datum+4, +5, +6, +9) get
            // width 14, matching horizontalWidth 14 in ExcelExportTemplate.
            y = datum;
            address = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 14;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 14;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 14;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 14;

            y = datum + 9;
            // Medium outline from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all ten columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Medium);

            y = datum + 9;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            // Medium lines above and below the item-name row.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            y = datum;
            y = y + 9;
            address = ExcelCellBase.GetAddress(6, datum, 6, y);
            // A medium line under the caption row separates the headers from the records.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Thin left borders at datum+1, datum+3 and datum+8 split each setting column from its
            // measure column, from row 6 to the last record row.
            y = datum + 1;
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            y = y + 2;
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            y = y + 5;
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Medium left borders at datum+2, +4, +5, +6, +7 and +9 start each item group from row
            // 5 downward. The steps 2, 2, 1, 1, 1, 2 follow the group widths.
            y = datum + 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            y = y + 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            y = y + 1;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            y = y + 1;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            y = y + 1;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            y = y + 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;

            y = datum + 9;
            // Thin bottom border on each record row except the last, rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, because the last row already has the medium
            // outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes record c of each item into row c + 7, in the column laid out above. For items
        /// with a setting column, values[c].guide goes to the setting column and values[c].avg to
        /// the measure column; other items get avg only. A missing key or a null array leaves that
        /// item's columns blank, and a record with bSet false leaves its cells empty. datum and y
        /// are local copies moved along to each item's columns.
        /// </summary>
        private void ExcelPrintDataForSCScrewCoolerBrineChillerStepV40Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y;
            string address = string.Empty;

            // datum is the LP setting column and y = datum+1 is the LP measure column.
            y = datum;
            y++;

            if (logValues.ContainsKey(0x00EC)) // 236
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00EC, out values))
                {
                    if (values != null)
                    {
                        // Each array is read at indices 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1.
                        // A shorter array throws, which ExcelPrintData catches and reports as
                        // false.
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].guide);

                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
            // Moves to HP: setting at the original datum+2 and measure at +3.
            datum += 2;
            y = datum + 1;
            if (logValues.ContainsKey(0x00ED)) // 237
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00ED, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].guide);
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
            // Discharge gas, measure only, at the original datum+4; the two brine items follow at
            // +5 and +6.
            y++;
            if (logValues.ContainsKey(0x00EE)) // 238
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00EE, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
            y++;
            if (logValues.ContainsKey(0x00F8)) // 248
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00F8, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
            y++;
            if (logValues.ContainsKey(0x00F9)) // 249
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00F9, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }

            // datum is already the original + 2 here, so this lands on the original + 7 for the
            // cold water outlet setting, with its measure at + 8.
            datum += 5;
            y = datum + 1;
            if (logValues.ContainsKey(0x00FA)) // 250
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x00FA, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].guide);
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
            // Cold water inlet in the last column, the original datum + 9.
            y++;
            if (logValues.ContainsKey(0x010A)) // 266
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010A, out values))
                {
                    if (values != null)
                    {
                        for (int c = 0; c < DAILY_REPORT_TOTAL_RECORD_COUNT; c++)
                        {
                            if (values[c].bSet)
                            {
                                address = ExcelCellBase.GetAddress(c + 7, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[c].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the seven trend names in the shared order and returns 7, or -1 when
        /// items is null. A list index here is what GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add("LP");
            items.Add("HP");
            items.Add("토출가스온도");
            items.Add("브라인 입구 온도");
            items.Add("브라인 출구 온도");
            items.Add("냉수 출구 온도");
            items.Add("냉수 입구 온도");

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–6, so it can never be mistaken for one of
            // the seven trend addresses.
            ushort ret = 0xFFFF;
            if (index == 0) ret = 236;
            else if (index == 1) ret = 237;
            else if (index == 2) ret = 238;
            else if (index == 3) ret = 248;
            else if (index == 4) ret = 249;
            else if (index == 5) ret = 250;
            else if (index == 6) ret = 266;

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

        /// <summary>
        /// 500 is the sum of the column widths PrintLogData steps through: 100 + 100 + 50 + 50 + 50
        /// + 100 + 50.
        /// </summary>
        public int GetPrintPageWidth() { return 500; }

        /// <summary>
        /// Draws one page: the controller name across the page at top 70, then a 20-high row of
        /// item names, a 20-high row of setting/measure captions, and the value columns. The
        /// caption x offsets must line up with the leftOffset steps below: 100 for items with
        /// setting and measure columns and 50 for the rest.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect("LP", g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인 입구", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인 출구", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("냉수 출구온도", g, mNormalFont, leftOffset + 350, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("냉수 입구온도", g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);


            topOffset += 20;
            int topHeader = topOffset;
            // The bool is true only for the 100-wide items with a setting column (236, 237, 250).
            // After each call leftOffset advances by that item's width.
            PrintLogDataItem(g, 0x00EC, logValues, leftOffset, topOffset, true, PageNo);    	// LP
            leftOffset += 100;
            PrintLogDataItem(g, 0x00ED, logValues, leftOffset, topOffset, true, PageNo);        //HP
            leftOffset += 100;
            PrintLogDataItem(g, 0x00EE, logValues, leftOffset, topOffset, false, PageNo);    // 토출가스
            leftOffset += 50;
            PrintLogDataItem(g, 0x00F8, logValues, leftOffset, topOffset, false, PageNo);    	// 브라인 입구
            leftOffset += 50;
            PrintLogDataItem(g, 0x00F9, logValues, leftOffset, topOffset, false, PageNo);        // 브라인 출구
            leftOffset += 50;
            PrintLogDataItem(g, 0x00FA, logValues, leftOffset, topOffset, true, PageNo);    	// 냉수 출구
            leftOffset += 100;
            PrintLogDataItem(g, 0x010A, logValues, leftOffset, topOffset, false, PageNo);        // 냉수 입구
        }

        /// <summary>
        /// Builds the model's detail view, titled with the controller name, and runs InitializeUI
        /// on it before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_SCBrineChillerSteplessV40(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// The placeholder strings use the same decimal counts that UpdateUIForControllerItem
        /// formats: two for LP and one for HP and the brine inlet and outlet, in the same Value1 to
        /// Value4 order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , "LP", "-0.00Bar", "HP", "-0.0Bar", "B-입구", "-0.0℃", "B-출구", "-0.0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads four signed 16-bit values, high byte first, from the packet and formats them into
        /// the list item. Each high byte sits at the lower offset, so it is copied into b[1] for
        /// BitConverter on a little-endian machine. Offsets 75, 77, 99 and 101 equal 3 + 2 ×
        /// (register − 200) for registers 236, 237, 248 and 249. Example: packet[75] = 0xFF and
        /// packet[76] = 0x38 give -200, shown as "-2.00bar".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] b = new byte[2];
            b[0] = packet[76];
            b[1] = packet[75];
            Int16 val16 = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F2}bar", val16 * 0.01);
            b[0] = packet[78];
            b[1] = packet[77];
            val16 = BitConverter.ToInt16(b, 0);
            // HP uses a 0.1 scale and one decimal, the same scale as trend slot 1.
            item.Value2Current = string.Format("{0:F1}bar", val16 * 0.1);
            b[0] = packet[100];
            b[1] = packet[99];
            val16 = BitConverter.ToInt16(b, 0);
            item.Value3Current = string.Format("{0:F1}℃", val16 * 0.1);
            b[0] = packet[102];
            b[1] = packet[101];
            val16 = BitConverter.ToInt16(b, 0);
            item.Value4Current = string.Format("{0:F1}℃", val16 * 0.1);
            // Running and warning flags are copied from controller state rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // Floor plan drawing is handed to a shared panel handler together with the raw packet.
            FPP_SCDDC470BRINECHILLERV40001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
           // Run and stop go through XProtocolManager.ChangeBit on register 230, with the resource
           // text for the action and the "Run"/"Stop" labels.
           XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 230, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

    }
}
