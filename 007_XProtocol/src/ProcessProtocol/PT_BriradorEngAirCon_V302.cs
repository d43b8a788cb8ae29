/*
 * Decodes and presents data for one air-conditioning controller type. It reads run and warning
 * bits from register addresses 248 to 250 of a polled data block. It builds ten measurement items
 * (average temperature and humidity plus four sensor pairs) and drives trend logging, daily Excel
 * sheets and printed logs from that one list. Each layout sums per-item widths the same way: two
 * slots for items that show a setting value and one slot for the others. It also formats
 * setting-change messages, refreshes list and floor-plan UI, and sends run/stop and clock-set
 * commands. One shared instance, created lazily, serves all controllers of this type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;

using XControls;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using Util;

namespace XProtocol.ProcessProtocol
{
    public class PT_BriradorEngAirCon_V302 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance. It is volatile so that a thread passing the first null
        /// check never sees a reference to a partly constructed object.
        /// </summary>
        private static volatile PT_BriradorEngAirCon_V302 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer check avoids taking the lock once the instance exists.
        /// The inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_BriradorEngAirCon_V302 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BriradorEngAirCon_V302();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Fills items with keys 0 to 17, one for each set warning bit in the words at addresses
        /// 249 and 250. It returns how many were found, or -1 when items is null. The dictionary is
        /// cleared first, so it only ever holds the current warnings. Example: if the byte at pos +
        /// 1 of address 249 is 0x05, keys 0 and 2 are added and the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            int pos = CalAddress.mGetConverterAddressPos(249);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("heaters"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("current_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("drain_check_3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("humidifier_overcurrent"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("water_supply"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("sensor1"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("sensor2"));
            // Keys 8 and 9 come from the other byte of address 249 (pos + 0), not the pos + 1 byte
            // used for keys 0 to 7.
            if ((data[pos + 0] & 0x01) > 0) items.Add(8, Res2Str("sensor3"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(9, Res2Str("sensor4"));

            pos = CalAddress.mGetConverterAddressPos(250);
            if ((data[pos + 1] & 0x01) > 0) items.Add(10, Res2Str("air_blower"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(11, Res2Str("comp1"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(12, Res2Str("comp2"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(13, Res2Str("temp_sensor"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(14, Res2Str("humi_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(15, Res2Str("humidifier"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(16, Res2Str("wl"));
            // Key 17 skips the 0x80 bit of the pos + 1 byte and reads bit 0x02 of the pos + 0 byte
            // at address 250.
            if ((data[pos + 0] & 0x02) > 0) items.Add(17, Res2Str("high_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of the pos + 1 byte at address 248. This is the same bit that
        /// RunControl sets and clears.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(248);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes starting at address 249's position is
        /// nonzero. It tests whole bytes, so a set bit that CheckWarningData maps to no key still
        /// counts as a warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(249);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            return false;
        }

        #region TrendGraph
        /// <summary>
        /// Private, so Instance() is the only way to construct the class. The order of _mi fixes
        /// the trend indexes, Excel columns and print columns everywhere else in the class. Only
        /// the two averages (272, 273) compare against settings, at addresses 200 and 201. Sensor
        /// humidity items use Multiply 1, while every temperature uses 0.1.
        /// </summary>
        private PT_BriradorEngAirCon_V302()
        {
            _mi = new List<MeasurementItem>
            {
                new MeasurementItem { Address = 272, Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true },
                new MeasurementItem { Address = 273, Name = Res2Str("avg_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 201, UseSettingValue = true },
                new MeasurementItem { Address = 274, Name = Res2Str("sensor1_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 275, Name = Res2Str("sensor1_humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 276, Name = Res2Str("sensor2_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 277, Name = Res2Str("sensor2_humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 278, Name = Res2Str("sensor3_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 279, Name = Res2Str("sensor3_humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 280, Name = Res2Str("sensor4_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem { Address = 281, Name = Res2Str("sensor4_humi"), Unit = "%", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
            };
        }

        /// <summary>
        /// Adds the latest readings to the trend buffers, passing recent_data indexes that are each
        /// address minus 200 (72 for 272) along with the trend slot. The averages are always
        /// logged. Each sensor pair is logged only when the flag at recent_data[35] to [38]
        /// (addresses 235 to 238) is above zero. Those same addresses are reported as used/unused
        /// in GetControllingString.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 72, 0.1, 0);
            AccumTrend(controller, 73, 0.1, 1);

            int sensorCount = controller.recent_data[35];
            if (sensorCount > 0)
            {
                AccumTrend(controller, 74, 0.1, 2);
                AccumTrend(controller, 75, 0.1, 3);
            }

            sensorCount = controller.recent_data[36];
            if (sensorCount > 0)
            {
                AccumTrend(controller, 76, 0.1, 4);
                AccumTrend(controller, 77, 0.1, 5);
            }

            sensorCount = controller.recent_data[37];
            if (sensorCount > 0)
            {
                AccumTrend(controller, 78, 0.1, 6);
                AccumTrend(controller, 79, 0.1, 7);
            }

            sensorCount = controller.recent_data[38];
            if (sensorCount > 0)
            {
                AccumTrend(controller, 80, 0.1, 8);
                AccumTrend(controller, 81, 0.1, 9);
            }
        }

        /// <summary>
        /// Turns the buffered samples into one TrendLogItems, with one statistics slot per _mi
        /// entry in list order. It then empties the controller's logging buffer and restarts its
        /// logging time. This makes each call the end of one logging window and the start of the
        /// next.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems ret = new TrendLogItems(controller);

            int num = 0;
            foreach (MeasurementItem item in _mi)
            {
                // recent_data is indexed by address minus 200, so SettingAddress 200 reads
                // recent_data[0]. Example: a stored 235 gives a reference value of 23.5. Items
                // without a setting pass 0.0.
                StatTrendData(controller, ret, item.Address, num, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? (controller.recent_data[item.SettingAddress - 200] * 0.1) : 0.0, item.UseSettingValue);
                num++;
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ret;
        }

        /// <summary>
        /// Writes the header block and the log values for this controller. It then moves datum past
        /// the columns used, so the caller's next controller starts right after them. With the
        /// current list that is 2 + 2 + 8 = 12 columns. Any exception gives false, and datum is
        /// then left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);

                ExcelPrintDataForDaily(ws, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Describes the export columns for this controller. Each item gets a "measure" column.
        /// Items with a setting value also get a "setting" column on the same address, flagged true
        /// so it exports the set value.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup g = new ExcelTrendGroup();
            g.GroupTitle = controller.Name;

            ExcelTrenditems items = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                else
                    items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                
                g.list.Add(items);
            }

            return g;
        }

        /// <summary>
        /// Lays out the daily sheet with datum as the first column of this controller's block. Row
        /// 4 holds the controller name, row 5 the item names, row 6 the setting/measure headers,
        /// and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int r = 0;
            string addr = String.Empty;

            int count = 0;

            foreach (MeasurementItem item in _mi)
                count += item.UseSettingValue ? 2 : 1;

            // count becomes the offset of the last column rather than the number of columns.
            // Example: 12 columns at datum 2 span columns 2 to 13.
            count--;
            r = datum + count;

            addr = ExcelCellBase.GetAddress(4, datum, 4, r);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            r = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Arguments are evaluated left to right, so the start column is the old r and ++r
                // gives r + 1. A setting item's name is therefore merged over two columns, and the
                // r++ below then steps past both.
                addr = ExcelCellBase.GetAddress(5, r, 5, item.UseSettingValue ? ++r : r);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                r++;
            }

            r = datum;
            foreach (MeasurementItem item in _mi)
            {
                // For setting items the setting header goes left of the measure header. This
                // matches the two-column name merged above it.
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, r);
                    SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(r).Width = 9;
                    r++;
                }

                addr = ExcelCellBase.GetAddress(6, r);
                SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(r).Width = 9;
                r++;
            }

            r = datum + count;
            // Draws a thin frame around the whole block, from row 4 to the last data row and from
            // datum to datum + count. It is given the four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, r), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r), ExcelBorderStyle.Thin);

            r = datum + count;
            addr = ExcelCellBase.GetAddress(5, datum, 5, r);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            r = datum;
            r += count;
            addr = ExcelCellBase.GetAddress(6, datum, 6, r);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            r = datum;
            // Puts a dotted right edge on the first column from the header row down through the
            // data rows.
            addr = ExcelCellBase.GetAddress(6, r, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // r starts one column before datum and advances by each item's width, so it lands on
            // each item's last column. That column gets a thin right edge. For setting items it
            // also gets a dotted left edge, which splits the setting column from the measure
            // column.
            r = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    r += 2;
                else
                    r += 1;

                addr = ExcelCellBase.GetAddress(5, r, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, r);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            r = datum + count;
            // Draws dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last row is left alone because the thin frame already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, r);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at its own column. The column advances with
        /// the same 2-or-1 widths as the header layout so the values sit under their headers. The
        /// datum parameter is a local copy, so the caller's value is not moved.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }
        #endregion

        /// <summary>
        /// Returns the item names in _mi order, so list positions match the indexes
        /// GetTrendDataItemAddress accepts. It gives -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index past the end returns 0xFFFF instead of an address.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// Builds a "name changed : value" message for a setting written at the given address.
        /// Unlisted addresses, such as 205 or 224 to 233, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = String.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 220:
                case 221:
                case 222:
                case 223:
                case 234:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                case 245:
                case 246:
                    ret = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Address 209 is an enumerated voltage: 0, 1 and 2 map to 220V, 380V and 440V, and
                // any other value prints "unknown".
                case 209:
                    if (value == 0.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else ret = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 215:
                    if (value == 0.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else ret = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // At 216, 0 is Off and 3 is proportional control. Any other value is shown as a
                // step count; for example, 2 becomes "2" followed by the step text.
                case 216:
                    if (value == 0.0) ret = String.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 217:
                case 219:
                    if (value == 0.0) ret = String.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else ret = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Same scheme as 216, but proportional control is coded as 6 here.
                case 218:
                    if (value == 0.0) ret = String.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 235:
                case 236:
                case 237:
                case 238:
                    if (value == 0.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) ret = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else ret = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                default:
                    break;
            }

            return ret;
        }

        #region Packet
        /// <summary>
        /// These three members return -1, null and false. No polling packets or receive checks are
        /// produced by this class.
        /// </summary>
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
        #endregion

        #region PrintLog
        /// <summary>
        /// Gives the printed table width: 100 for each setting item and 50 for the others, which is
        /// 600 with the current list. PrintLogData uses the same widths, so its title spans the
        /// table exactly.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int ret = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    ret += 100;
                else
                    ret += 50;
            }
            return ret;
        }

        /// <summary>
        /// Draws the controller name at height 70, the item names and the setting/measure headers
        /// below it, and then each item's logged values starting at height 140. leftOffset is
        /// advanced per item so every column lines up with its header.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int wOffset = 0;
            int hOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int width = 50;
            int width2 = 2 * width;
            int subrowHeight = 20;
            int hight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, hOffset, pageWidth, hight, mSFAlignmentCenter);
            hOffset += hight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + wOffset, hOffset, width2, subrowHeight, mSFAlignmentCenter);
                    wOffset += width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + wOffset, hOffset, width, subrowHeight, mSFAlignmentCenter);
                    wOffset += width;
                }
            }
            hOffset += subrowHeight;

            wOffset = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + wOffset, hOffset, width, subrowHeight, mSFAlignmentCenter);
                    wOffset += width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + wOffset, hOffset, width, subrowHeight, mSFAlignmentCenter);
                    wOffset += width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + wOffset, hOffset, width, subrowHeight, mSFAlignmentCenter);
                    wOffset += width;
                }
            }
            hOffset += subrowHeight;

            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, hOffset, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += width2;
                else
                    leftOffset += width;
            }
        }
        #endregion

        /// <summary>
        /// The detail view is created and its UI initialized before it is returned.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView ret = new DetailView.DV_BriradorEngAirCon_V302(controller);
            ret.InitializeUI();
            return ret;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the list entry with the two average readings shown as "-" until a packet
            // fills them in.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("avg_temp2"), "-℃", Res2Str("avg_humi"), "-%");
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Shows the average temperature and humidity from addresses 272 and 273, scaled by 0.1
        /// with one decimal; for example, a raw 235 becomes "23.5℃". Run and warning state are
        /// copied from the controller rather than read from the packet. Receiving a packet marks
        /// the item connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short temps = CalAddress.mGetConverterAddrToInt16(packet, 272);
            item.Value1Current = string.Format("{0:F1}℃", (double)(temps * 0.1));

            temps = CalAddress.mGetConverterAddrToInt16(packet, 273);
            item.Value2Current = string.Format("{0:F1}%", (double)(temps * 0.1));

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears bit 0x01 of address 248, the same bit CheckControllerIsRunning reads. The
        /// "Run" and "Stop" labels are passed along for the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the local time as six values starting at address 262: hour, minute, second, day,
        /// month, and year minus 2000. When no packet is built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = System.DateTime.Now;

            byte[] packet = GetFC16Packet(controller.ID, 262, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
