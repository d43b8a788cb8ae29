/*
 * Handles one transmitter model for the shared protocol layer. It builds two register-read
 * requests, joins their replies into one buffered image, and reads alarm, run and display values
 * from fixed byte positions in that image. A register sits at bytes 3 + 2 × (register − 200), high
 * byte first, so register 241 takes bytes 85..86. The five measurement items in _mi set the order
 * used by the trend slots, the summary statistics, the columns of the daily Excel sheet and the
 * printed log page. The class is a lazily created singleton, so every controller of this model
 * shares the same _mi list.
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
    /// Insolation/illumination transmitter with environment control, V101. Register map as
    /// DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101Model reads it: outputs 207, PT1 209, PT2 210 and NTC 211
    /// temperatures (signed tenths; use flags 275..277), insolation 219, temperature 223 and
    /// humidity 224 (tenths), CO2 225, the alarm word 241, the run register 245 (0x01 run command,
    /// 0x02 running) and input settings 249..255. Polled as 200..295 + 296..390.
    /// </summary>
    class PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Returns the single shared instance and builds it on first use. The second null check
        /// inside the lock stops two threads that both passed the first check from each creating an
        /// instance.
        /// </summary>
        public static PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Marked volatile so the first check, which runs outside the lock, does not read a stale
        /// reference.
        /// </summary>
        private static volatile PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object. The order of
        /// _mi fixes trend slots 0..4 in TrendDataLogging and the column order in reports and
        /// printouts. If you reorder items here, change those slot numbers too, or samples will sit
        /// under the wrong names.
        /// </summary>
        private PT_SRQ_ILL_TRANSMITTER_EVRIZO_V101()
        {
            _mi = new List<MeasurementItem>();

            // Multiply 0.1 turns raw tenths into units: a raw 235 reads as 23.5℃. UseSettingValue
            // is false, so SettingAddress 0 is never read.
            _mi.Add(new MeasurementItem() { Address = (ushort)(223), Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(224), Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(209), Name = Res2Str("pt_sensor") + " " + "1", Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(210), Name = Res2Str("pt_sensor") + " " + "2", Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = (ushort)(211), Name = Res2Str("ntc_sensor"), Unit = "℃", Multiply = 0.1, SettingAddress = (ushort)(0), UseSettingValue = false });
        }

        /// <summary>
        /// Position of a register in the polled image (recent_data index; byte position is 3 + 2 *
        /// index). The polling steps below are laid end to end in this order. -1 for a register
        /// that is not polled.
        /// </summary>
        private static int ImageIndex(int address)
        {
            // Example: register 241 gives index 41. Register 296 gives 96, directly after the 96
            // registers of the first block.
            if (address >= 200 && address < 296) return 0 + (address - 200);
            if (address >= 296 && address < 391) return 96 + (address - 296);
            return -1;
        }

        /// <summary>
        /// Builds the control-history text for a value written to one of the registers the detail
        /// view sets. Any other address gives an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;
            // Each numeric setting listed below logs its value with the item unit; a value of 25
            // with unit ℃ gives "name changed : 25℃".
            switch (address)
            {
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 291:
                case 292:
                case 295:
                case 296:
                case 302:
                case 304:
                case 306:
                case 307:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 364:
                case 365:
                case 370:
                case 371:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 390:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For the use flags, only 0 and 1 produce text. Any other value leaves the message
                // empty.
                case 275:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 276:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 277:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Register 278 selects the input type from three choices: 0 unused, 1
                // illumination, 2 external insolation.
                case 278:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("illumination"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("external_insolation"));
                    break;
                case 279:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 294:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 300:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 301:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            // An unlisted address, or a value none of its branches recognises, returns the empty
            // string.
            return message;
        }

        /// <summary>
        /// Alarm word 241, bits 0..13 in the order of the model's Alarm_ properties (PT1, PT2, NTC,
        /// illumination, insolation, internal NTC, CP-01 communication and alarm, hot-water
        /// heating, RA fan, floating fan, STHC-250 communication and alarm, external insolation
        /// sensor).
        /// Returns -1 when items is null, otherwise the number of alarms found.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is cleared first so that keys 0..13 can be added without Add throwing
            // on keys left from an earlier call.
            items.Clear();

            // Each key is the bit number within register 241. Keys 0..7 come from the low byte,
            // data[86].
            if ((data[86] & 0x01) > 0) items.Add(0, Res2Str("pt_sensor") + " " + "1");      // 241 low byte
            if ((data[86] & 0x02) > 0) items.Add(1, Res2Str("pt_sensor") + " " + "2");      // 241 low byte
            if ((data[86] & 0x04) > 0) items.Add(2, Res2Str("ntc_sensor"));      // 241 low byte
            if ((data[86] & 0x08) > 0) items.Add(3, Res2Str("illumination_sensor"));      // 241 low byte
            if ((data[86] & 0x10) > 0) items.Add(4, "SRQ" + " " + Res2Str("sensor"));      // 241 low byte
            if ((data[86] & 0x20) > 0) items.Add(5, Res2Str("int_alarm"));      // 241 low byte
            if ((data[86] & 0x40) > 0) items.Add(6, Res2Str("sth_cp_01_comm"));      // 241 low byte
            if ((data[86] & 0x80) > 0) items.Add(7, "CP-01" + " " + Res2Str("alarm"));      // 241 low byte
            // Keys 8..13 are bits 0..5 of the high byte, data[85]. Bits 6 and 7 are not decoded.
            if ((data[85] & 0x01) > 0) items.Add(8, Res2Str("hot_water"));      // 241 high byte
            if ((data[85] & 0x02) > 0) items.Add(9, Res2Str("ra_fan_alarm"));      // 241 high byte
            if ((data[85] & 0x04) > 0) items.Add(10, "Floating" + " " + Res2Str("fan_alarm"));      // 241 high byte
            if ((data[85] & 0x08) > 0) items.Add(11, Res2Str("sthc_250_comm"));      // 241 high byte
            if ((data[85] & 0x10) > 0) items.Add(12, Res2Str("sthc_250_sensor"));      // 241 high byte
            if ((data[85] & 0x20) > 0) items.Add(13, Res2Str("external_insolation"));      // 241 high byte

            // The count equals the number of set bits among the 14 decoded bits.
            return items.Count();
        }

        /// <summary>
        /// Register 245 sits at bytes 93..94, so its low byte is data[94]. Bit 0x02 there is the
        /// running state, not the 0x01 run command that RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Run state: bit 0x02 of the low byte of register 245.
            return (data[94] & 0x02) > 0;
        }

        /// <summary>
        /// The 0x3F mask keeps high-byte bits 8..13. This returns true exactly when
        /// CheckWarningData would find at least one alarm.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any of the alarm bits CheckWarningData decodes counts as a warning.
            return (data[85] & 0x3F) > 0 || (data[86] & 0xFF) > 0;
        }

        /// <summary>
        /// Adds one sample per measurement item (slot = its place in _mi). PT1, PT2 and NTC are
        /// logged only while their use flags (275..277) are set.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Each slot number must equal the item's place in _mi, because SummaryTrendData reads
            // the slots back in that order.
            AccumTrend(controller, ImageIndex(223), 0.1, 0);
            AccumTrend(controller, ImageIndex(224), 0.1, 1);
            // While a use flag reads 0, its sensor gets no sample in that round, so an unused
            // probe leaves its slot empty.
            if (controller.recent_data[ImageIndex(275)] != 0)
                AccumTrend(controller, ImageIndex(209), 0.1, 2);
            if (controller.recent_data[ImageIndex(276)] != 0)
                AccumTrend(controller, ImageIndex(210), 0.1, 3);
            if (controller.recent_data[ImageIndex(277)] != 0)
                AccumTrend(controller, ImageIndex(211), 0.1, 4);
        }

        /// <summary>
        /// Builds one statistics entry per measurement item from the samples gathered since the
        /// last summary, then starts a new logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tr_items = new TrendLogItems(controller);

            int dataIndex = 0;
            foreach (MeasurementItem i in _mi)
            {
                // The set value is read in the same scale as the measured one. A slot with no
                // samples since the last summary adds nothing (see StatTrendData).
                double setValue = i.UseSettingValue ? controller.recent_data[ImageIndex(i.SettingAddress)] * i.Multiply : 0;
                // setValue is read from the image only when UseSettingValue is true. This keeps
                // SettingAddress 0, whose ImageIndex is -1, from ever being used as an index.
                StatTrendData(controller, tr_items, i.Address, dataIndex, MultiplyToRoundNumber(i.Multiply), setValue, i.UseSettingValue);
                dataIndex++;
            }

            //clear data
            controller.ClearLoggingBuffer();
            // The buffer is cleared only after every slot has been summarised. The start time is
            // then reset, so the next period counts from now.
            controller.first_data_logging_time = DateTime.Now;

            return tr_items;
        }

        /// <summary>
        /// Here datum is a column number. On success it moves past this controller's columns: one
        /// per item, or two for an item with a setting value, so five here. If layout or printing
        /// throws, the method returns false and datum is unchanged, because the advance runs
        /// afterwards.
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
        /// Builds one group per controller with one entry per item. Each entry has a measure
        /// column, plus a setting column when the item uses one, all keyed by the item's address.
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
        /// The layout runs across the sheet. Each item takes one or two columns starting at column
        /// datum. Row 4 holds the controller name, row 5 the item names, row 6 the setting/measure
        /// labels, and rows from 7 hold the time records.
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
            // rows ends as the offset of the last column, not the column count. Five single-column
            // items give 4.
            rows--;

            rowDatum = datum + rows;

            // Merges row 4 from column datum to datum + rows to hold the controller name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // C# evaluates arguments left to right, so the start column is read before
                // ++rowDatum runs. An item with a setting value therefore spans two merged
                // columns, and any other item spans one.
                addr = ExcelCellBase.GetAddress(5, rowDatum, 5, (i.UseSettingValue ? ++rowDatum : rowDatum));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, i.Name);
                rowDatum++;
            }

            rowDatum = datum;
            // Row 6 labels: an item with a setting value gets "setting" and then "measure" in the
            // next column. Each labelled column is set to width 9.
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                if (i.UseSettingValue == true)
                {
                    addr = ExcelCellBase.GetAddress(6, rowDatum);
                    SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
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

            // Draws a thin frame around rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, over
            // columns datum to datum + rows.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, rowDatum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum),
                            ExcelBorderStyle.Thin);

            rowDatum = datum + rows;

            // Draws thin lines above and below the item-name row across this controller's columns.
            addr = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum;
            rowDatum += rows;

            // The thin bottom edge of row 6 separates the labels from the record rows.
            addr = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            rowDatum = datum;
            // Gives column datum a dotted right edge from row 6 down to the last record row. A
            // thin right edge drawn later on the same column replaces it.
            addr = ExcelCellBase.GetAddress(6, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column early so that each step lands on the last column of an item. With
            // single-column items the steps hit datum, datum+1, and so on, and each gets a thin
            // right edge from row 5 to the last record row.
            rowDatum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rowDatum = i.UseSettingValue ? rowDatum + 2 : rowDatum + 1;

                addr = ExcelCellBase.GetAddress(5, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                // For an item with a setting value, addr is its measure column. The dotted left
                // edge separates it from the setting column.
                if (i.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //Time Border
            rowDatum = datum + rows;

            // Puts a dotted line under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is left to the frame's bottom edge.
            for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; count++)
            {
                addr = ExcelCellBase.GetAddress(7 + count, datum, 7 + count, rowDatum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values into its columns, moving the start column the same way
        /// the layout does. Without a sheet or log it writes nothing.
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

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Names are added in _mi order, so position i here matches GetTrendDataItemAddress(i).
            foreach (MeasurementItem i in _mi)
            {
                items.Add(i.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end of the list gives ushort.MaxValue.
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
        /// Step 0 reads registers 200..295 and step 1 reads registers 296..390. Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            switch (index)
            {
                // (id, function code, start register, register count)
                case 0: return MakePollingData(id, 3, 200, 96);
                case 1: return MakePollingData(id, 3, 296, 95);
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
            // 197 = 3 header bytes + 2 × 96 registers + 2 CRC bytes. Dropping only the CRC keeps
            // 195 bytes, with the header at the front.
            if (controller.DataBufferingCount == 0 && length == 197)      // 200..295
            {
                controller.BufferingData(packet, 0, length - 2);
            }
            else if (controller.DataBufferingCount == 1 && length == 195)      // 296..390
            {
                // 195 = 3 + 2 × 95 + 2. Skipping the 3-byte header and the CRC adds 190 data
                // bytes, so register 296 follows 295 in the image. Returning true marks the round
                // as complete.
                controller.BufferingData(packet, 3, length - 5);
                return true;
            }
            else
            {
                // Any other step-and-length combination clears the buffer, so the next round must
                // start again with step 0.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Each item takes 50 units, or 100 with a setting value, so the five items here give 250.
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

        /// <summary>
        /// The title is drawn at top 70 with height 30, item names at 100, labels at 120, and log
        /// values from 140. Columns use the same widths as GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int hOffset = 0;
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            int normalWidth, settingWidth;
            normalWidth = 50;
            settingWidth = normalWidth * 2;
            int lineHeight = 20;

            //Title
            int titleHeight = 30;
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
            // hOffset is reset so the label row starts at the left edge again.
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
            // leftOffset moves by each item's width, so its values line up under the header drawn
            // above.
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


        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a view that is ready
        /// to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Values show "-" until the first reply arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// When no reply arrives, the item falls back to its no-reply values.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Register 223 sits at bytes 49..50. The array lists the low byte first because
        /// BitConverter reads in host byte order, which is little-endian on common hosts. Bytes
        /// 0x00 0xEB give 235 and show "23.5℃"; bytes 0xFF 0x9C give -100 and show "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;
            // register 223, high byte first
            value = BitConverter.ToInt16(new byte[] { packet[50], packet[49] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            // register 224, high byte first
            value = BitConverter.ToInt16(new byte[] { packet[52], packet[51] }, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // The run and warning flags come from the controller's stored state, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing goes to the shared panel process and has no model-specific handling
        /// here.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop set or clear bit 0x01 of register 245, the bit the detail view's power
            // button writes.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // The detail view shows no controller clock for this model, so there is nothing to
            // set.
        }
    }
}
