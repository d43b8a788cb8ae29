/*
 * Talks to one model of cooler controller over Modbus-style serial polling and turns its register
 * data into warnings, run state, UI values, trend statistics, Excel sheets, printed pages and
 * change messages. Two read requests, for registers 200 up and 300 up, must be sent in that order,
 * because CheckRecvData joins the first reply and then the second into the controller's buffer.
 * The list of measurement items built in the constructor drives the trend names, the Excel layout
 * and the print layout. UpdateUIForControllerItem stores the reply in the shared packet field
 * before any register is read from it.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds one shared instance, reached through Instance(). The _mi list it inherits decides the
    /// column and width layout in every report method below.
    /// </summary>
    public class PT_UCDDC4704SV105 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the single instance with a double-checked lock, so that concurrent first
        /// callers still get one object. The outer null test avoids taking the lock on every later
        /// call.
        /// </summary>
        public static PT_UCDDC4704SV105 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC4704SV105();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Marked volatile so that the unlocked first check in Instance sees a fully published
        /// reference.
        /// </summary>
        static volatile PT_UCDDC4704SV105 _instance = null;
        static object syncRoot = new Object();

        /// <summary>
        /// Holds the reply most recently passed to UpdateUIForControllerItem. GetSignedIntValue
        /// reads from it, so it must be set before that method is called.
        /// </summary>
        private byte[] packet = null;

        /// <summary>
        /// Builds the polling table and the measurement list. Of the seven items, five (units 1 to
        /// 4 and humidity) pair a measured address with a setting address; the other two have only
        /// a measured value. A setting item takes two report columns or print cells and a plain
        /// item takes one.
        /// </summary>
        public PT_UCDDC4704SV105()
        {
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 }
                        );
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 88 }
                        );

            _mi = new List<MeasurementItem>();
            // Address is the measured register and SettingAddress the matching setting register,
            // scaled by 0.1. For example, a raw value of 235 becomes 23.5 ℃.
            _mi.Add(new MeasurementItem() { Address = (211), Name = Res2Str("unit1") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (248), UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = (212), Name = Res2Str("unit2") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (263), UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = (213), Name = Res2Str("unit3") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (278), UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = (214), Name = Res2Str("unit4") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (293), UseSettingValue = true });
            // SettingAddress 0 together with UseSettingValue false marks a measured-only item.
            _mi.Add(new MeasurementItem() { Address = (224), Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = (0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (225), Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = (0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (226), Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = (308), UseSettingValue = true });
        }


        /// <summary>
        /// Maps each set bit of the warning words at registers 243, 244 and 245 to a dictionary key
        /// and a display label, and returns how many were found. It returns -1 when items is null.
        /// The dictionary is cleared first, so it reflects only this data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // Bits 0 to 15 of register 243 map to keys 0 to 15. For example, 0x0101 yields key 0
            // "AI1" and key 8, the CP01 sensor label.
            int warning1 = CalAddress.mGetConverterAddrToUInt16(data, (243));
            if ((warning1 & 0x0001) > 0) items.Add(0, "AI"+1);
            if ((warning1 & 0x0002) > 0) items.Add(1, "AI"+2);
            if ((warning1 & 0x0004) > 0) items.Add(2, "AI"+3);
            if ((warning1 & 0x0008) > 0) items.Add(3, "AI"+4);
            if ((warning1 & 0x0010) > 0) items.Add(4, "AI"+5);
            if ((warning1 & 0x0020) > 0) items.Add(5, "AI"+6);
            if ((warning1 & 0x0040) > 0) items.Add(6, "AI"+7);
            if ((warning1 & 0x0080) > 0) items.Add(7, "AI"+8);
            if ((warning1 & 0x0100) > 0) items.Add(8, "CP01" + Res2Str("sensor"));
            if ((warning1 & 0x0200) > 0) items.Add(9, "CP01" + Res2Str("sensor") + Res2Str("comm"));
            if ((warning1 & 0x0400) > 0) items.Add(10, Res2Str("cooler_fan") + 1);
            if ((warning1 & 0x0800) > 0) items.Add(11, Res2Str("cooler_fan") + 2);
            if ((warning1 & 0x1000) > 0) items.Add(12, Res2Str("cooler_fan") + 3);
            if ((warning1 & 0x2000) > 0) items.Add(13, Res2Str("cooler_fan") +4);
            if ((warning1 & 0x4000) > 0) items.Add(14, "CDU" + 1);
            if ((warning1 & 0x8000) > 0) items.Add(15, "CDU" + 2);

            // Bits 0 to 13 of register 244 map to keys 16 to 29. Bits 14 and 15 are not checked
            // here.
            int warning2 = CalAddress.mGetConverterAddrToUInt16(data, (244));
            if ((warning2 & 0x0001) > 0) items.Add(16, "CDU" + 3);
            if ((warning2 & 0x0002) > 0) items.Add(17, "CDU" + 4);
            if ((warning2 & 0x0004) > 0) items.Add(18, Res2Str("lp") + 1);
            if ((warning2 & 0x0008) > 0) items.Add(19, Res2Str("lp") + 2);
            if ((warning2 & 0x0010) > 0) items.Add(20, Res2Str("lp") + 3);
            if ((warning2 & 0x0020) > 0) items.Add(21, Res2Str("lp") + 4);
            if ((warning2 & 0x0040) > 0) items.Add(22, Res2Str("lp_unstable") + 1);
            if ((warning2 & 0x0080) > 0) items.Add(23, Res2Str("lp_unstable") + 2);
            if ((warning2 & 0x0100) > 0) items.Add(24, Res2Str("lp_unstable") + 3);
            if ((warning2 & 0x0200) > 0) items.Add(25, Res2Str("lp_unstable") + 4);
            if ((warning2 & 0x0400) > 0) items.Add(26, Res2Str("low_temper") + 1);
            if ((warning2 & 0x0800) > 0) items.Add(27, Res2Str("low_temper") + 2);
            if ((warning2 & 0x1000) > 0) items.Add(28, Res2Str("low_temper") + 3);
            if ((warning2 & 0x2000) > 0) items.Add(29, Res2Str("low_temper") + 4);

            // Register 245 uses keys that jump ahead: bits 0 to 3 give keys 40 to 43, and bit 4
            // gives key 46. Keys 30 to 39, 44 and 45 are never produced.
            int warning3 = CalAddress.mGetConverterAddrToUInt16(data, (245));
            if ((warning3 & 0x0001) > 0) items.Add(40, Res2Str("high_temper") + 1);
            if ((warning3 & 0x0002) > 0) items.Add(41, Res2Str("high_temper") + 2);
            if ((warning3 & 0x0004) > 0) items.Add(42, Res2Str("high_temper") + 3);
            if ((warning3 & 0x0008) > 0) items.Add(43, Res2Str("high_temper") + 4);
            if ((warning3 & 0x0010) > 0) items.Add(46, Res2Str("avg_temp") + Res2Str("sensor"));

            // Each key is added at most once per call, so Add cannot throw on a duplicate key.
            return items.Count();
        }


        /// <summary>
        /// Draws one controller's daily-report block starting at column datum, fills in its logged
        /// values, and then moves datum past the columns used so the next controller's block
        /// follows it. Any exception, for example a log array shorter than the record count, makes
        /// the method return false. In that case datum is left where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);

                // Advances datum by two columns per setting item and one per plain item. With the
                // current list that is 5×2 + 2 = 12 columns.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                // When this returns false, datum has not been advanced.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lays out the header and borders of a daily block. EPPlus's GetAddress takes the row
        /// first and the column second, so rowNum and datum here count columns, not rows. Row 4
        /// holds the controller name, row 5 the item names, row 6 the setting or measure labels,
        /// and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the records.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rowNum = 0;
            string address = string.Empty;
            int rowCount = 0;

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                rowCount += mi.UseSettingValue ? 2 : 1;
            }
            // Converts the column count into the offset of the last column. With 12 columns the
            // block spans datum to datum + 11.
            rowCount--;

            rowNum = datum + rowCount;
            // Merges row 4 across the whole block for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, rowNum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowNum = datum;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                int colFrom = 5, rowFrom = rowNum;
                // A setting item's name is merged over its two columns. The extra increment skips
                // past the second column.
                int colTo = 5, rowTo = mi.UseSettingValue ? rowNum + 1 : rowNum;
                if (mi.UseSettingValue)
                    rowNum++;
                address = ExcelCellBase.GetAddress(colFrom, rowFrom, colTo, rowTo);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                rowNum++;
            }

            // Row 6 labels each setting item's first column "setting" and its second "measure", so
            // the label order matches the order in which ExcelPrintLogValues writes guide and avg.
            rowNum = datum;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                if (mi.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, rowNum);
                    SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // rowNum is a column index here, so this sets the width of the column just
                    // labelled.
                    ws.Column(rowNum).Width = 9.0;
                    rowNum++;
                }
                address = ExcelCellBase.GetAddress(6, rowNum);
                SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowNum).Width = 9.0;
                rowNum++;
            }

            rowNum = datum + rowCount;
            // Draws a thin outline using the block's four corner cells: rows 4 to 6 + record
            // count, columns datum to datum + rowCount.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowNum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNum), ExcelBorderStyle.Thin);

            rowNum = datum + rowCount;
            // Gives row 5 thin top and bottom edges across the block, separating the item names
            // from the controller name and the labels.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowNum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNum = datum;
            rowNum += rowCount;
            address = ExcelCellBase.GetAddress(6, datum, 6, rowNum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNum = datum;
            // Draws a dotted right edge on column datum through every data row, which splits the
            // first item's setting and measure columns.
            address = ExcelCellBase.GetAddress(6, rowNum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum, each step lands on the last column of an item. A
            // thin right edge is drawn there to separate items, and a dotted left edge marks the
            // boundary between setting and measure inside a two-column item.
            rowNum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                if (mi.UseSettingValue)
                    rowNum += 2;
                else
                    rowNum += 1;
                address = ExcelCellBase.GetAddress(5, rowNum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowNum);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            rowNum = datum + rowCount;
            // Puts dotted bottom edges under every record row except the last, which the outline
            // already closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowNum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's log series into its column, moving by two columns for setting items
        /// and one for plain items, the same stepping that the layout uses. It does nothing when
        /// the sheet or the log dictionary is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Writes up to DAILY_REPORT_TOTAL_RECORD_COUNT records for one register into rows 7 and
        /// below of column col. Entries whose bSet is false leave their cells blank. A missing
        /// address or a null array writes nothing. An array shorter than the record count throws.
        /// </summary>
        protected void ExcelPrintLogValues(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, bool bUsedSetup)
        {
            if (logValues.ContainsKey(address))
            {
                string address_str;
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                // For a setting item, guide goes in the first column and avg in
                                // the one to its right. This order matches the "setting" and
                                // "measure" labels.
                                if (bUsedSetup)
                                {
                                    address_str = ExcelCellBase.GetAddress(j + 7, col);
                                    SetExcelText(ws, address_str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].guide);

                                    address_str = ExcelCellBase.GetAddress(j + 7, col + 1);
                                    SetExcelText(ws, address_str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                                }
                                else
                                {
                                    address_str = ExcelCellBase.GetAddress(j + 7, col);
                                    SetExcelText(ws, address_str, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports running when bit 0 of the low byte of register 247 is set. The byte at offset +
        /// 1 is the low byte, because registers are stored high byte first, as GetSignedIntValue
        /// shows.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(247);

            if ((data[addr + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning whenever any of the three warning words is non-zero. This includes
        /// bits that CheckWarningData does not map, such as bit 14 of register 244, so this can
        /// return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort warning1 = CalAddress.mGetConverterAddrToUInt16(data, (243));
            ushort warning2 = CalAddress.mGetConverterAddrToUInt16(data, (244));
            ushort warning3 = CalAddress.mGetConverterAddrToUInt16(data, (245));


            if (warning1 > 0 || warning2 > 0 || warning3 > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Feeds current values into trend accumulation. The trend slot numbers 0 to 3 and 6 to 8
        /// are the same ones that SummaryTrendData reads back.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Index 148 is 200 below register 348, whose low bits 0 to 3 UpdateIUForControllerItem
            // also reads as sensor-in-use flags. Only sensors whose bit is set are accumulated.
            int controlbit = controller.recent_data[(148)];

            // BitConverter yields the low byte first on a little-endian host, so buf[0] holds bits
            // 0 to 7.
            byte[] buf = BitConverter.GetBytes(controlbit);

            // The indices 11 to 14 and 24 to 26 are each 200 below the measured addresses 211 to
            // 214 and 224 to 226 of the measurement items.
            if (ExtractBits(buf[0], 0x01, 0) == 1)
                AccumTrend(controller, 11, 0.1, 0);
            if (ExtractBits(buf[0], 0x01, 1) == 1)
                AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(buf[0], 0x01, 2) == 1)
                AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(buf[0], 0x01, 3) == 1)
                AccumTrend(controller, 14, 0.1, 3);

            // The average temperature goes into slot 6 on every call, without any flag check.
            AccumTrend(controller, 24, 0.1, 6);

            // Index 158 is 200 below register 358, which UpdateUIForControllerItem uses for
            // IsCP01Use. Current temperature and humidity are accumulated only when that value is
            // positive.
            controlbit = controller.recent_data[(158)];
            if (controlbit > 0)
            {
                AccumTrend(controller, 25, 0.1, 7);
                AccumTrend(controller, 26, 0.1, 8);
            }
        }

        /// <summary>
        /// Computes statistics for each trend slot, then empties the controller's logging buffer
        /// and restarts its logging clock. The statistics must come first, or they would be
        /// computed from a cleared buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tli = new TrendLogItems(controller);

            // The setting value comes from recent_data at an index 200 below the item's
            // SettingAddress (48 for 248, and so on), scaled by 0.1. For example, a raw 250 gives
            // 25.0.
            StatTrendData(controller, tli, (211), 0, 1, controller.recent_data[(48)] * 0.1, true);
            StatTrendData(controller, tli, (212), 1, 1, controller.recent_data[(63)] * 0.1, true);
            StatTrendData(controller, tli, (213), 2, 1, controller.recent_data[(78)] * 0.1, true);
            StatTrendData(controller, tli, (214), 3, 1, controller.recent_data[(93)] * 0.1, true);
            // Measured-only items pass 0 with false, because they have no setting value.
            StatTrendData(controller, tli, (224), 6, 1, 0, false);
            StatTrendData(controller, tli, (225), 7, 1, 0, false);
            StatTrendData(controller, tli, (226), 8, 1, controller.recent_data[(108)] * 0.1, true);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Fills the list with the seven measurement names in list order and returns the count, or
        /// -1 when the list is null. The position in this list is the index that
        /// GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();


            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Maps a trend item index to its measured register. Any index past the end returns 65535.
        /// A negative index passes this check, and the list indexer then throws.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 65535;
            return _mi[index].Address;
        }

        // 제어부분
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the change message for a written register. The switch groups addresses by how
            // the value is shown: plain value plus unit, value with 0 meaning unused, coded
            // states, or no message. Any address not listed, or a coded value outside the listed
            // codes (for example 3 at register 229), returns an empty string.
            string msg = string.Empty;

            switch (address)
            {
                case (248):  //최대 설정 온도 각각 :
                case (249):  //최소 설정 온도 각각 :
                case (250):  // 압력설정(High)  :
                case (252):  //최대 설정 온도 통합 :
                case (253):  //최소 설정 온도 통합 :
                case (263):  //최대 설정 온도 각각 :
                case (264):  //최소 설정 온도 각각 : 
                case (265):  // 압력설정(High) : 
                case (267):  //최대 설정 온도 통합 :
                case (268):  //최소 설정 온도 통합 :
                case (278):  //최대 설정 온도 각각 :
                case (279):  //최소 설정 온도 각각 :
                case (280):  // 압력설정(High) :
                case (282):  //최대 설정 온도 통합 :
                case (283):  //최소 설정 온도 통합 :
                case (293):  //최대 설정 온도 각각 :
                case (294):  //최소 설정 온도 각각 :
                case (295):  // 압력설정(High) :
                case (297):  //최대 설정 온도 통합:
                case (298):  //최소 설정 온도 통합:
                case (308):  //습도설정: 
                case (309):  //습도범위:
                case (319):  //DEFROST 최소온도:
                case (320):  //DEFROST 설정시간 1회:
                case (321):  //DEFROST 설정시간 2회:
                case (322):  //DEFROST 종료온도:
                case (349):  ///Normal온도 수동(실내온도):
                case (350):  ///Normal온도 자동(흡입온도):
                case (351):  //CDU연동피드백
                case (352):  //CDU 전환온도높은온도:
                case (359):  //냉각수 사용온도
                case (360):  //냉각수 사용습도
                case (379):  //COOLER FAN 설정온도 ON:
                case (380):  //COOLER FAN 설정온도 OFF:
                case (382):  //COOLER FAN 설정온도 ON OFF 간격:
                case (383):  //COOLER FAN 전환시간:
                case (384):  //온도차 보정 값 UNIT1:
                case (385):  //온도차 보정 값 UNIT2:
                case (386):  //온도차 보정 값 UNIT3:
                case (387):  //온도차 보정 값 UNIT4:
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (311):  // 전환시간(AUTO시):
                case (312):  // UNIT전환온도:
                case (314):  // UNIT전환시간(Normal)
                case (315):  // UNIT전환온도(Normal)
                case (316):  // UNIT2전환온도(Normal)
                case (327):  // 설정온도1 Normal온도(자동):
                case (328):  // 설정온도 2 Normal온도(자동):
                case (329):  // 설정온도 3 Normal온도(자동):
                case (330):  // 설정온도 4 Normal온도(자동):
                case (331):  // 설정온도 1 Normal온도(수동):
                case (332):  // 설정온도 2 Normal온도(수동):
                case (333):  // 설정온도 3 Normal온도(수동):
                case (334):  // 설정온도 4 Normal온도(수동):
                case (335):  // 설정온도 1 대기:
                case (336):  // 설정온도 2 대기:
                case (337):  // 설정온도 3 대기:
                case (338):  // 설정온도 4 대기:
                case (344):  // 이상기준변경시간:
                case (347):  // 예비밸브제어온도:
                case (388):  // 피트 차압 설정치 :
                case (389):  // 송풍기 제어감도 :
                    // For these addresses a value of 0 is shown as "unused" instead of a number.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (229):  //가동상태 :
                case (266):  //가동상태 :
                case (281):  //가동상태 :
                case (296):  //가동상태 :
                    // A coded state: 0 is unused, 1 natural, 2 heater.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case (310):  // 개별/통합제어:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("synchronization"));
                    break;
                case (317):  // CDU연동:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case (318):  // 냉각수 제어 사용:
                case (358):  //냉각수 제어 사용
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case (345):  // 그룹-C 밸브개도:
                case (346):  // 그룹-L 밸브개도:
                    // For the two valve-opening registers, -401 means unused, where other settings
                    // use 0. Every other value, including 0, is printed with its unit.
                    if (value == -401)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (357):  //냉각수 온도
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
                    break;
                case (377):  // 기준 온도/습도:
                case (378):  // COOLER FAN 기준 온습도:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;
                // These status and read-only registers fall through to break, which leaves msg
                // empty, so no change message is produced for them.
                case (251):  //Normal/Bypass 상태:
                case (254):
                case (255):
                case (256):
                case (257):
                case (258):
                case (259):
                case (260):
                case (261):
                case (262):
                case (269):
                case (270):
                case (271):
                case (272):
                case (273):
                case (274):
                case (275):
                case (276):
                case (277):
                case (284):
                case (285):
                case (286):
                case (287):
                case (288):
                case (289):
                case (290):
                case (291):
                case (292):
                case (299):
                case (300):
                case (301):
                case (302):
                case (303):
                case (304):
                case (305):
                case (306):
                case (307):
                case (313):  //가동 상태:
                case (323): //DEFROST 가동상태 :
                case (324):
                case (325):
                case (326):
                case (339):  // 그룹-C 밸브상태 :
                case (340):  // 그룹-L 밸브상태 :
                case (341):  // 그룹-C 개도롱김비교값:
                case (342):
                case (343):
                case (348):
                case (353):  //밸브01 Normal기동유무 :
                case (354):  //밸브01 Normal값 :
                case (355):  //밸브02 Normal기동유무 :
                case (356):  //밸브02 Normal값 :
                case (361):  // UNIT1가동상태:
                case (362):  // UNIT2가동상태:
                case (363):  // UNIT3가동상태:
                case (364):  // UNIT4가동상태:
                case (365):  // UNIT1 DEFROST 가동상태:
                case (366):  // UNIT2 DEFROST 가동상태:
                case (367):  // UNIT3 DEFROST 가동상태:
                case (368):  // UNIT4 DEFROST 가동상태:
                case (369):  // 온도차 보정 방법 UNIT1:
                case (370):  // 온도차 보정 방법 UNIT2:
                case (371):  // 온도차 보정 방법 UNIT3:
                case (372):  // 온도차 보정 방법 UNIT4:
                case (373):  // COOLER FAN 기동상황:
                case (374):
                case (375):
                case (376):
                case (381):  // COOLER FAN 경보 기준:
                    break;
            }
            return msg;
        }

        #region 폴링
        /// <summary>
        /// Two requests make up one poll cycle, and GetPollingData accepts index 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request with function code 3: unit id, function, start register,
        /// register count and CRC. Each 16-bit field is written high byte first. Index 0 reads 100
        /// registers from 200 and index 1 reads 90 registers from 300, so together they cover
        /// registers 200 through 389. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort wValue = 0;
            byte[] buf = null;

            if (index == 0)
            {
                byte[] bValue = new byte[8];
                bValue[0] = id;
                bValue[1] = 0x03;
                wValue = 200;
                buf = BitConverter.GetBytes(wValue);
                // On a little-endian host GetBytes puts the low byte at index 0, so taking buf[1]
                // first writes the value high byte first. For example, 200 = 0x00C8 is sent as
                // 0x00, 0xC8.
                bValue[2] = buf[1];
                bValue[3] = buf[0];
                wValue = 100;
                buf = BitConverter.GetBytes(wValue);
                bValue[4] = buf[1];
                bValue[5] = buf[0];
                // The CRC covers the first six bytes and is stored in the same buf[1], buf[0]
                // order as the other fields.
                wValue = CRC.GetCRC16(bValue, 6);
                buf = BitConverter.GetBytes(wValue);
                bValue[6] = buf[1];
                bValue[7] = buf[0];
                return bValue;
            }
            else if (index == 1)
            {
                byte[] bValue = new byte[8];

                bValue[0] = id;
                bValue[1] = 0x03;
                wValue = 300;
                buf = BitConverter.GetBytes(wValue);
                bValue[2] = buf[1];
                bValue[3] = buf[0];
                // The count requested here, 90, is what CheckRecvData's length check for the
                // second reply expects.
                wValue = 90;
                buf = BitConverter.GetBytes(wValue);
                bValue[4] = buf[1];
                bValue[5] = buf[0];
                wValue = CRC.GetCRC16(bValue, 6);
                buf = BitConverter.GetBytes(wValue);
                bValue[6] = buf[1];
                bValue[7] = buf[0];
                return bValue;
            }
            else
                return null;

        }

        /// <summary>
        /// Joins the two replies into the controller's buffer. It returns true only after the
        /// second reply has been stored, which signals that a complete data set is ready. A reply
        /// with the wrong length clears the buffer and returns false, so the cycle has to start
        /// over from index 0.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the next reply must be the first one, the 100-register read.
            if (controller.DataBufferingCount == 0)
            {
                // The expected length is 100 registers × 2 bytes + 5 (id, function, byte count and
                // two CRC bytes) = 205. The store starts at offset 0, so the 3-byte header stays
                // at the front of the buffer. Even on success this branch returns false.
                if (length == (100 * 2) + 5)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 90 × 2 + 5 = 185 bytes.
                if (length == (90 * 2) + 5)
                {
                    // Offset 3 skips this reply's header, so its register bytes follow straight
                    // after the first reply's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion

        #region

        /// <summary>
        /// One print column is 50 wide, and a setting item takes two. With the current list the
        /// width is 5×100 + 2×50 = 600.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }
            return width;
        }

        /// <summary>
        /// Prints one controller's block: a 30-high title at top 70, an item-name row at 100, a
        /// setting or measure label row at 120, and the logged values from 140 drawn by
        /// PrintLogDataItem. Cell widths follow the same two-column rule as GetPrintPageWidth, so
        /// the title spans exactly the item cells.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int rightOffset = 0;
            int topOffset = 70;
            int widht = GetPrintPageWidth();
            int itemwidth = 50;
            int itemwidth2 = itemwidth * 2;
            int itemheight = 20;
            int height = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, widht, height, mSFAlignmentCenter);
            topOffset += height;

            // rightOffset accumulates the cell widths within the row, and it is reset before the
            // label row so both rows start at leftOffset.
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + rightOffset, topOffset, itemwidth2, itemheight, mSFAlignmentCenter);
                    rightOffset += itemwidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + rightOffset, topOffset, itemwidth, itemheight, mSFAlignmentCenter);
                    rightOffset += itemwidth;
                }                
            }

            topOffset += itemheight;

            rightOffset = 0;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + rightOffset, topOffset, itemwidth, itemheight, mSFAlignmentCenter);
                    rightOffset += itemwidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + rightOffset, topOffset, itemwidth, itemheight, mSFAlignmentCenter);
                    rightOffset += itemwidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + rightOffset, topOffset, itemwidth, itemheight, mSFAlignmentCenter);
                    rightOffset += itemwidth;
                }
            }

            topOffset += itemheight;

            int mTopOffset = topOffset;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;

                // leftOffset is a value parameter, so moving it here to the next item's column
                // leaves the caller's value unchanged.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += itemwidth2;
                else
                    leftOffset += itemwidth;
            }
        }

        #endregion

        #region View
        /// <summary>
        /// The detail view is initialised before it is returned, so callers receive it ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView item = new DV_UCDDC4704SV105(controller, controller.Name);
            item.InitializeUI();

            return item;
        }

        /// <summary>
        /// Builds the initial tile state: disconnected, not running, all readings zero, with
        /// sensors 1 to 4 and CP01 enabled and sensors 5 and 6 off. UpdateUIForControllerItem later
        /// overwrites these from live data and expects this exact item type.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new MultiUnitCoolerControllerItem()
            {
                IsCP01Use = true,
                IsSenser1Use = true,
                IsSenser2Use = true,
                IsSenser3Use = true,
                IsSenser4Use = true,
                IsSenser5Use = false,
                IsSenser6Use = false,
                IsShowValue1 = false,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                ControllerID = controller.ID,
                ConverterID = controller.ConverterID,
                ControllerName = controller.Name,
                Value1Name = Res2Str("temper"),
                Value1Current = "0",
                Value2Name = Res2Str("temper"),
                Value2Current = "0",
                Value3Name = Res2Str("temper"),
                Value3Current = "0",
                Value4Name = Res2Str("temper"),
                Value4Current = "0",
                IsConnected = false,
                IsDefrosting = false,
                IsCooling = false,
                IsHeating = false,
                IsRunning = false,
                IsWarning = false,
                ShowDefrosting = false,
                TemperatureSenser1 = 0,
                TemperatureSenser2 = 0,
                TemperatureSenser3 = 0,
                TemperatureSenser4 = 0,
                TemperatureSenser5 = 0,
                TemperatureSenser6 = 0,
                CurrHumi = 0,
                Currtemper = 0,
                SettingHumi = 0,
                TemperAvg = 0,
            };

            return item;
        }

        /// <summary>
        /// On a missing reply the item resets its own fields, and this method uses no controller
        /// data.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Copies live register values into a tile item created by GetControllerItem. If item is
        /// another type, the as cast yields null and the first assignment throws.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Must come before the GetSignedIntValue calls, which read from this field. The field
            // is instance state shared by every caller of the singleton.
            this.packet = packet;
            MultiUnitCoolerControllerItem mItem = item as MultiUnitCoolerControllerItem;

            // Each reading is a signed 16-bit register. For example, bytes 0xFF, 0x38 give -200,
            // which becomes -20.0 after the 0.1 scale below.
            int Senser1 = GetSignedIntValue(211);
            int Senser2 = GetSignedIntValue(212);
            int Senser3 = GetSignedIntValue(213);
            int Senser4 = GetSignedIntValue(214);
            int CurrHumi = GetSignedIntValue(308);
            int CurrHumiRcv = GetSignedIntValue(226);
            int TemperAvg = GetSignedIntValue(224);
            int Currtemper = GetSignedIntValue(225);

            mItem.TemperatureSenser1 = Senser1 * 0.1;
            mItem.TemperatureSenser2 = Senser2 * 0.1;
            mItem.TemperatureSenser3 = Senser3 * 0.1;
            mItem.TemperatureSenser4 = Senser4 * 0.1;
            mItem.TemperAvg = TemperAvg * 0.1;
            mItem.Currtemper = Currtemper * 0.1;
            mItem.CurrHumi = CurrHumiRcv * 0.1;
            // The value from register 308, the humidity setting, goes to SettingHumi. The measured
            // humidity at register 226 goes to CurrHumi.
            mItem.SettingHumi =(CurrHumi*0.1);

            int addr = CalAddress.mGetConverterAddressPos(348);

            // Bits 0 to 3 of the low byte of register 348 turn sensors 1 to 4 on or off
            // individually.
            byte ubValue = packet[addr + 1];

            mItem.IsSenser1Use = ExtractBits(ubValue, 0x01, 0) == 1;
            mItem.IsSenser2Use = ExtractBits(ubValue, 0x01, 1) == 1;
            mItem.IsSenser3Use = ExtractBits(ubValue, 0x01, 2) == 1;
            mItem.IsSenser4Use = ExtractBits(ubValue, 0x01, 3) == 1;

            mItem.ShowDefrosting = true;

            // CP01 is shown as in use whenever register 358 is non-zero.
            UInt16 uwValue = CalAddress.mGetConverterAddrToUInt16(packet, 358);

            mItem.IsCP01Use = uwValue > 0 ? true : false;
            mItem.IsRunning = controller.IsRunning;
            mItem.IsWarning = controller.IsWarning;

            mItem.IsConnected = true;

            // Register 247's low byte holds the state flags: bit 0 is read as running by
            // CheckControllerIsRunning, bit 2 here as cooling, bit 3 as heating and bit 5 as
            // defrosting.
            addr = CalAddress.mGetConverterAddressPos(247);
            ubValue = packet[addr + 1];

            mItem.IsCooling = ExtractBits(ubValue, 0x01, 2) == 1 ? true : false;
            mItem.IsHeating = ExtractBits(ubValue, 0x01, 3) == 1 ? true : false;

            mItem.IsDefrosting = ExtractBits(ubValue, 0x01, 5) == 1 ? true : false;

        }

        /// <summary>
        /// Reads a register stored high byte first from the packet field. The bytes are swapped
        /// into little-endian order so that BitConverter.ToInt16 gives the signed value on a
        /// little-endian host.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] buf = new byte[2];

            int addr = CalAddress.mGetConverterAddressPos(address);
            buf[0] = packet[addr + 1];
            buf[1] = packet[addr];

            return BitConverter.ToInt16(buf, 0);
        }
        /// <summary>
        /// Shifts the wanted bit down to position loc and masks it with area. For example, src 0x24
        /// with loc 2 and area 0x01 gives (0x24 &gt;&gt; 2) &amp; 1 = 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte ubValue = (byte)((src >> (loc)) & area);

            return ubValue;
        }
        #endregion

        #region FloorPlan
        /// <summary>
        /// Floor-plan drawing is handed to a separate singleton, which receives the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UCDDC4704SV105001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region 엑셀

        /// <summary>
        /// Builds the Excel trend export template: one group named after the controller, with one
        /// entry per measurement item. A setting item gets a "measure" column and then a "setting"
        /// column, both keyed by the measured address and told apart by the boolean flag. This is
        /// the reverse of the daily-report order.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup();
            etg.GroupTitle = controller.Name;
            ExcelTrenditems eti = null;

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;
                if (mi.UseSettingValue)
                {
                    string sname = mi.Name;
                    ExcelTrenditem[] details = { 
                        new ExcelTrenditem(Res2Str("measure"), mi.Address, false), 
                        new ExcelTrenditem(Res2Str("setting"), mi.Address, true) 
                    };
                    eti = new ExcelTrenditems(sname, details);
                }
                else
                {
                    string sname = mi.Name;
                    ExcelTrenditem[] details = { 
                        new ExcelTrenditem(Res2Str("measure"), mi.Address, false) };
                    eti = new ExcelTrenditems(sname, details);
                }

                etg.list.Add(eti);
            }

            return etg;
        }




        #endregion

        /// <summary>
        /// Writes through the protocol manager to register 247, the register whose bit 0
        /// CheckControllerIsRunning reads. It passes 1, the requested state bRun, and "Run"/"Stop"
        /// as the labels for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)(247), 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

    }
}
