/*
 * Drives one screw compressor controller through a two-step register poll and turns the merged
 * reply image into run state, alarm lists, panel values and trend samples; it also writes run/stop
 * and clock commands back. GetPollingData asks for registers 200..313 and then 314..427, and
 * CheckRecvData joins the two 233-byte replies into one image. The status, alarm and panel methods
 * read byte 3 + 2 * ImageIndex(register) of that image. The five MeasurementItems built in the
 * constructor feed the summary, Excel, print and trend-list methods, and their list order is the
 * slot number that TrendDataLogging passes by hand; TrendDataLogging gathers samples, and
 * SummaryTrendData folds them and then clears the buffer. The class is a singleton, created lazily
 * and reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Screw air compressor controller, V200. Register map as DV_Compressor_Zalsato_V200Model reads
    /// it: clock 200..206, outputs 207/208, live values 215 discharge temperature, 216 oil
    /// temperature, 217 surrounding temperature (tenths of a degree) and 218 discharge pressure,
    /// 219 oil pressure (tenths of a bar), sensor-fitted flags 346..350, status 249 (run 0x01) and
    /// the alarm words 250 and 251. Polled as 200..313 + 314..427.
    /// </summary>
    class PT_ZalsatoCompressor_V200 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_ZalsatoCompressor_V200 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ZalsatoCompressor_V200();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Marked volatile so the unlocked read in Instance is not served from a stale cached
        /// value.
        /// </summary>
        private static volatile PT_ZalsatoCompressor_V200 _instance = null;
        private static object syncRoot = new object();

        private PT_ZalsatoCompressor_V200()
        {
            // List order is the trend slot: slot 0 is discharge temperature and slot 4 is oil
            // pressure. These are the numbers TrendDataLogging passes to AccumTrend and that
            // SummaryTrendData counts with dataIndex, so reordering here must be matched there.
            _mi = new List<MeasurementItem>();

            // No item uses a set value, so SettingAddress 0 is never read. SummaryTrendData would
            // look it up through ImageIndex, which returns -1 for 0, so turning UseSettingValue on
            // needs an address inside 200..427. Multiply 0.1 turns a raw 253 into 25.3.
            _mi.Add(new MeasurementItem() { Address = (ushort)(215), Name = Res2Str("discharge_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(216), Name = Res2Str("oil_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(217), Name = Res2Str("outdoor_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(218), Name = Res2Str("discharge_pressure"), Unit = "bar", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(219), Name = Res2Str("oil_pressure"), Unit = "bar", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
        }

        /// <summary>
        /// Position of a register in the polled image (recent_data index; byte position is 3 + 2 *
        /// index). The polling steps below are laid end to end in this order. -1 for a register
        /// that is not polled.
        /// </summary>
        private static int ImageIndex(int address)
        {
            // Example: register 249 gives index 49, so its bytes are 101 (high) and 102 (low), the
            // byte CheckControllerIsRunning tests.
            if (address >= 200 && address < 314) return 0 + (address - 200);
            // The second block starts at index 114 because the first step holds 114 registers;
            // register 427 gives 227, whose bytes 457 and 458 are the last of the 459-byte image.
            if (address >= 314 && address < 428) return 114 + (address - 314);
            return -1;
        }

        /// <summary>
        /// Builds the control-history text for a value written to one of the registers the detail
        /// view sets. Any other address gives an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // The empty string is also returned for a listed address whose value has no text below
            // it.
            string message = string.Empty;
            switch (address)
            {
                // Numeric setpoints print the item name and the changed text, then the value and
                // the unit with no space between, so 7.5 with "bar" ends in ": 7.5bar".
                case 255:
                case 256:
                case 268:
                case 344:
                case 345:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 363:
                case 364:
                case 365:
                case 366:
                case 424:
                case 425:
                case 426:
                case 427:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Selector registers map each known code to a text; the double is compared
                // exactly, so 1.0 matches but 0.5 gives no text.
                case 267:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_op"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverter"));
                    break;
                case 319:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Here, as for 343, 349 and 350, only value 0 has a text; any other value leaves
                // the message empty.
                case 342:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 343:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 347:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 348:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 349:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 350:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 358:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    break;
                case 359:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("load"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unload"));
                    break;
                case 360:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("local"));
                    break;
                case 362:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("self_holding"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("push"));
                    break;
                case 369:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mode_a"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mode_b"));
                    break;
                case 370:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // 422 accepts codes 0..2 and 423 accepts codes 0..3.
                case 422:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pt_sensor"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ntc_sensor"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dual_sensor"));
                    break;
                case 423:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("discharge_press"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oil_pressure"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("discharge_temper"));
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oil_temper"));
                    break;
            }
            return message;
        }

        /// <summary>
        /// Alarm words 250 and 251 in the order of the model's Alarm_ properties: sensor faults,
        /// DP, external, compressor and fan EOCR, water flow, overheat trip, filter/separator/oil
        /// change, then the discharge and oil limit alarms.
        /// Returns -1 when items is null, otherwise the number of alarms found.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 marks a null dictionary, which is distinct from 0, the result when the dictionary
            // was cleared and no bit is set.
            if (items == null)
                return -1;

            // Cleared first so keys from the previous call do not linger. Keys are bit numbers,
            // 0..15 for register 250 and 16..24 for 251, so each key is added at most once.
            items.Clear();

            // The image is big-endian, so a register's low byte follows its high byte, hence 104
            // before 103. Example: data[104] = 0x05 adds keys 0 and 2, and the method returns 2 if
            // nothing else is set.
            if ((data[104] & 0x01) > 0) items.Add(0, Res2Str("discharge_temper_sensor"));      // 250 low byte
            if ((data[104] & 0x02) > 0) items.Add(1, Res2Str("oil_temper") + " " + Res2Str("sensor"));      // 250 low byte
            if ((data[104] & 0x04) > 0) items.Add(2, Res2Str("outdoor_temper") + " " + Res2Str("sensor"));      // 250 low byte
            if ((data[104] & 0x08) > 0) items.Add(3, Res2Str("discharge_pressure") + " " + Res2Str("sensor"));      // 250 low byte
            if ((data[104] & 0x10) > 0) items.Add(4, Res2Str("oil_pressure") + " " + Res2Str("sensor"));      // 250 low byte
            if ((data[104] & 0x20) > 0) items.Add(5, Res2Str("temper_sensor_alarm"));      // 250 low byte
            if ((data[104] & 0x40) > 0) items.Add(6, Res2Str("oil_dp"));      // 250 low byte
            if ((data[104] & 0x80) > 0) items.Add(7, Res2Str("external_signals"));      // 250 low byte
            if ((data[103] & 0x01) > 0) items.Add(8, Res2Str("comp_overcurrent"));      // 250 high byte
            if ((data[103] & 0x02) > 0) items.Add(9, Res2Str("fan_motor_overcurrent"));      // 250 high byte
            if ((data[103] & 0x04) > 0) items.Add(10, Res2Str("water_flow_alarm"));      // 250 high byte
            if ((data[103] & 0x08) > 0) items.Add(11, Res2Str("overheat_alarm"));      // 250 high byte
            if ((data[103] & 0x10) > 0) items.Add(12, Res2Str("air_filter_change"));      // 250 high byte
            if ((data[103] & 0x20) > 0) items.Add(13, Res2Str("separator_change"));      // 250 high byte
            if ((data[103] & 0x40) > 0) items.Add(14, Res2Str("oil_filter_change"));      // 250 high byte
            if ((data[103] & 0x80) > 0) items.Add(15, Res2Str("oil_change"));      // 250 high byte
            if ((data[106] & 0x01) > 0) items.Add(16, Res2Str("discharge_temper") + " " + Res2Str("upper_limit"));      // 251 low byte
            if ((data[106] & 0x02) > 0) items.Add(17, Res2Str("discharge_overheat"));      // 251 low byte
            if ((data[106] & 0x04) > 0) items.Add(18, Res2Str("oil_pressure") + " " + Res2Str("lower_limit"));      // 251 low byte
            if ((data[106] & 0x08) > 0) items.Add(19, Res2Str("oil_pressure") + " " + Res2Str("upper_limit"));      // 251 low byte
            if ((data[106] & 0x10) > 0) items.Add(20, Res2Str("oil_temper") + " " + Res2Str("lower_limit"));      // 251 low byte
            if ((data[106] & 0x20) > 0) items.Add(21, Res2Str("oil_temper") + " " + Res2Str("upper_limit"));      // 251 low byte
            if ((data[106] & 0x40) > 0) items.Add(22, Res2Str("geared_motor"));      // 251 low byte
            if ((data[106] & 0x80) > 0) items.Add(23, Res2Str("discharge_pressure") + " " + Res2Str("upper_limit"));      // 251 low byte
            // Only bit 0x01 of 251's high byte is decoded, and CheckControllerIsWarning masks the
            // same bit so the two agree.
            if ((data[105] & 0x01) > 0) items.Add(24, Res2Str("hp_alarm"));      // 251 high byte

            // Count() here is the LINQ extension and equals the dictionary's Count.
            return items.Count();
        }

        /// <summary>
        /// Byte 102 comes from 3 + 2 * 49 + 1: register 249 is image index 49, and +1 selects its
        /// low byte.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Run state: bit 0x01 of the low byte of register 249.
            return (data[102] & 0x01) > 0;
        }

        /// <summary>
        /// Masking with 0xFF just tests for any set bit in the byte, so this is true exactly when
        /// CheckWarningData on the same data would return more than 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any of the alarm bits CheckWarningData decodes counts as a warning.
            return (data[103] & 0xFF) > 0 || (data[104] & 0xFF) > 0 || (data[105] & 0x01) > 0 || (data[106] & 0xFF) > 0;
        }

        /// <summary>
        /// Adds one sample per measurement item (slot = its place in _mi). The four optional
        /// sensors are logged only while fitted (346..350), as the model shows "-" otherwise; the
        /// discharge temperature is always read.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Discharge temperature is logged on every call. Each other reading is logged only
            // while its flag register reads nonzero, so slots 1..4 may hold fewer samples than
            // slot 0, or none.
            AccumTrend(controller, ImageIndex(215), 0.1, 0);
            if (controller.recent_data[ImageIndex(347)] > 0)
                AccumTrend(controller, ImageIndex(216), 0.1, 1);
            if (controller.recent_data[ImageIndex(348)] > 0)
                AccumTrend(controller, ImageIndex(217), 0.1, 2);
            if (controller.recent_data[ImageIndex(349)] > 0)
                AccumTrend(controller, ImageIndex(218), 0.1, 3);
            if (controller.recent_data[ImageIndex(350)] > 0)
                AccumTrend(controller, ImageIndex(219), 0.1, 4);
        }

        /// <summary>
        /// Must follow the TrendDataLogging calls whose samples it summarises, because it drains
        /// them.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tr_items = new TrendLogItems(controller);

            // dataIndex advances in step with _mi, so it equals the slot number AccumTrend used
            // for that item.
            int dataIndex = 0;
            foreach (MeasurementItem i in _mi)
            {
                // The set value is read in the same scale as the measured one. A slot with no
                // samples since the last summary adds nothing (see StatTrendData).
                double setValue = i.UseSettingValue ? controller.recent_data[ImageIndex(i.SettingAddress)] * i.Multiply : 0;
                // The item's Address labels the summary entry, and dataIndex picks which sample
                // slot is read.
                StatTrendData(controller, tr_items, i.Address, dataIndex, MultiplyToRoundNumber(i.Multiply), setValue, i.UseSettingValue);
                dataIndex++;
            }

            //clear data
            controller.ClearLoggingBuffer();
            // The buffer is cleared only after every item is summarised. The start time is then
            // reset so the next summary covers only newer samples.
            controller.first_data_logging_time = DateTime.Now;

            return tr_items;
        }

        /// <summary>
        /// datum is the first column of this controller's block and is passed by ref. On success it
        /// moves past the columns used, one per item or two with a set value (5 here), so the next
        /// controller starts after it. On an exception the method returns false, and datum is left
        /// unchanged because the increments come after both drawing calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //Base Layout 
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log); //Data
                foreach (MeasurementItem i in _mi)
                {
                    if (i.UseSettingValue == true)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one group per controller, titled with its name. Each item gives a measured entry
        /// and, when it has a set value, also a setting entry flagged true; both use i.Address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();

            group.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            foreach (MeasurementItem i in _mi)
            {
                if (i.UseSettingValue)
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false), new ExcelTrenditem(Res2Str("setting"), i.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// EPPlus's GetAddress takes the row before the column, so datum and rowDatum here are
        /// column numbers. Row 4 holds the controller name, row 5 the item names, row 6 the
        /// setting/measure labels, and rows from 7 the time records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName) //Name
        {
            if (ws == null)
                return;
            int rowDatum = 0;
            string addr = string.Empty;

            int rows = 0;
            MeasurementItem i;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rows += i.UseSettingValue ? 2 : 1;
            }
            // rows becomes the offset of the last column, not a count: five plain items give 5 - 1
            // = 4, so the block spans datum..datum+4.
            rows--;

            rowDatum = datum + rows;

            // Row 4 is merged across the whole block for the controller name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // An item with a set value pre-increments rowDatum so its name cell spans two
                // columns; the rowDatum++ below then moves to the next item's first column.
                addr = ExcelCellBase.GetAddress(5, rowDatum, 5, (i.UseSettingValue ? ++rowDatum : rowDatum));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, i.Name);
                rowDatum++;
            }

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // The setting column comes before the measure column, matching the two-column name
                // cell above it.
                if (i.UseSettingValue == true)
                {
                    addr = ExcelCellBase.GetAddress(6, rowDatum);
                    SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // ws.Column takes a column number, which is why rowDatum is passed.
                    ws.Column(rowDatum).Width = 9;
                    rowDatum++;
                }
                addr = ExcelCellBase.GetAddress(6, rowDatum);
                SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowDatum).Width = 9;
                rowDatum++;
            }

            ////////////////////////
            // set border
            rowDatum = datum + rows;

            // Corners of the block: rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across this
            // controller's columns.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, rowDatum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum),
                            ExcelBorderStyle.Thin);

            rowDatum = datum + rows;

            // Row 5, the item names, gets top and bottom edges.
            addr = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum;
            rowDatum += rows;

            // Row 6, the label row, gets a bottom edge.
            addr = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            rowDatum = datum;
            // Column datum, from row 6 to the last record row, gets a dotted right edge. The thin
            // borders drawn after this override it when the first item uses a single column.
            addr = ExcelCellBase.GetAddress(6, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so each step lands on the item's last column; with
            // datum 8 and plain items this gives 8, 9, 10, 11, 12. The thin right edge from row 5
            // down separates the items.
            rowDatum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rowDatum = i.UseSettingValue ? rowDatum + 2 : rowDatum + 1;

                addr = ExcelCellBase.GetAddress(5, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                // For a two-column item, the dotted left edge of its measure column divides
                // setting from measure.
                if (i.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //Time Border
            rowDatum = datum + rows;

            // Runs COUNT - 1 times over rows 7 to 5 + COUNT; the last record row, 6 + COUNT, is
            // the block's lower corner and is left out.
            for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; count++)
            {
                addr = ExcelCellBase.GetAddress(7 + count, datum, 7 + count, rowDatum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy advanced exactly as in ExcelPrintData and the layout, so the
        /// values land under the headers drawn there.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (var i in _mi)
            {
                ExcelPrintLogValues(ws, logValues, i.Address, datum, i.UseSettingValue);
                if (i.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Names follow _mi order, so position n pairs with
        /// GetTrendDataItemAddress(n).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem i in _mi)
            {
                items.Add(i.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end gives ushort.MaxValue; a negative index passes this
            // test, and the List indexer then throws ArgumentOutOfRangeException.
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }


        public int GetPollingDataCount()
        {
            // Must equal the number of steps in GetPollingData and CheckRecvData.
            return 2;
        }

        /// <summary>
        /// Any index other than 0 or 1 gives null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            switch (index)
            {
                // (id, function code, start register, register count)
                case 0: return MakePollingData(id, 3, 200, 114);
                // 200 + 114 = 314 and 314 + 114 = 428, so the two steps cover 200..427 with no
                // gap, the range ImageIndex maps.
                case 1: return MakePollingData(id, 3, 314, 114);
            }

            return null;
        }

        /// <summary>
        /// Each step accepts only its own reply length: 3 header bytes, 2 per register, 2 CRC bytes.
        /// The first reply keeps its header, so the image reads with CalAddress positions; the
        /// others add only their data. A reply out of order or of the wrong length drops the
        /// buffered round.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // 233 bytes is 3 header bytes, 2 * 114 data bytes and 2 CRC bytes. Both replies have
            // this length, so which step a reply belongs to is known only from DataBufferingCount.
            if (controller.DataBufferingCount == 0 && length == 233)      // 200..313
            {
                // Keeps bytes 0..230, the header and data with the CRC dropped. The method then
                // returns false because the image is not yet complete.
                controller.BufferingData(packet, 0, length - 2);
            }
            else if (controller.DataBufferingCount == 1 && length == 233)      // 314..427
            {
                // Copies from byte 3 the 233 - 5 = 228 data bytes, skipping header and CRC, which
                // gives a 459-byte image (3 + 228 + 228). Returning true tells the caller the
                // round is complete.
                controller.BufferingData(packet, 3, length - 5);
                return true;
            }
            else
            {
                // Any other length or count resets the buffer, so the next round must start again
                // at step 0.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Gives 50 per plain item and 100 per item with a set value, so five plain items give 250.
        /// PrintLogData uses the same widths.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (MeasurementItem i in _mi)
            {
                if (i.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }
            return pageWidth;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int hOffset = 0;
            // Vertical layout: the title sits at 70 with height 30, names at 100, setting/measure
            // labels at 120 and data from 140.
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            int normalWidth, settingWidth;
            normalWidth = 50;
            settingWidth = normalWidth * 2;
            int lineHeight = 20;

            //Title
            int titleHeight = 30;
            // The title spans GetPrintPageWidth so it lines up over the columns below.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, titleHeight, mSFAlignmentCenter);
            topOffset += titleHeight;

            //Item name

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, settingWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += settingWidth;
                }
                else
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;
            // hOffset is reset so the labels start under the first name.
            hOffset = 0;

            //Setting/Measure
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;

            int tempTop = topOffset;
            // Data columns advance leftOffset itself, a local copy of the parameter, by the same
            // widths, so each item's values fall under its header.
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                PrintLogDataItem(g, i.Address, logValues, leftOffset, topOffset, i.UseSettingValue, PageNo);
                if (i.UseSettingValue)
                    leftOffset += settingWidth;
                else
                    leftOffset += normalWidth;
            }
        }


        public BaseDetailView GetDetailView(Controller controller)
        {
            // The UI is initialised before the view is handed back.
            BaseDetailView detailView = new DV_ZalsatoCompressor_V200(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Value 1 and value 2 are the discharge temperature and pressure that
        /// UpdateUIForControllerItem later fills from registers 215 and 218.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Values show "-" until the first reply arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("discharge_temper"), "-℃", Res2Str("discharge_pressure"), "-bar", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Packet positions follow the image layout: register 215 is 3 + 2 * 15 = 33 (high) and 34
        /// (low).
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;
            // register 215, high byte first
            value = BitConverter.ToInt16(new byte[] { packet[34], packet[33] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            // register 218, high byte first
            value = BitConverter.ToInt16(new byte[] { packet[40], packet[39] }, 0);
            item.Value2Current = string.Format("{0:F1}bar", value * 0.1);

            // Run and warning flags come from the controller's stored state, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan updater.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop set or clear bit 0x01 of register 249, the bit the detail view's power
            // button writes.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Clock registers as the model reads them: 200 hour, 201 minute, 202 second, 203 day,
            // 204 month, 205 year (two digits, as the family writes it) and 206 weekday with
            // Sunday as 1.
            DateTime now = DateTime.Now;
            // Values go to consecutive registers from 200 in array order, so the array order is
            // the register order. A Saturday gives DayOfWeek 6 + 1 = 7.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, (int)now.DayOfWeek + 1 });
            // A null packet sends nothing, and nothing is reported.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
