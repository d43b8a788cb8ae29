/*
 * Describes one air-quality controller model to the rest of the program. It sets which register
 * block to poll and which seven readings to log. It turns alarm bits and setting changes into
 * text, and lays out the model's daily report in Excel and on paper. A single shared instance is
 * created on first use, and its polling list and measurement list are filled once in the private
 * constructor and only read by the methods shown. Trend code indexes controller.recent_data with
 * an address minus 200, because the polled block starts at register 200. The log, Excel and print
 * routines all walk the measurement list in the same order, so an item's position fixes its trend
 * index, its report column and its printed slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using Util;
using Common;

using XControls;

namespace XProtocol.ProcessProtocol {
    /// <summary>
    /// Implements the shared protocol contract for this model. The device-specific numbers live in
    /// the constructor and in the address switches below.
    /// </summary>
    public class PT_IAQ07_V10 : BaseProcessProtocolData, IProcessProtocolData {
        private PT_IAQ07_V10() {
            // One read block: start 0xC8 is register 200 and quantity 0x66 is 102 registers, so
            // one request covers registers 200 through 301. That range holds the readings
            // (212–218), the alarm word (224) and the control addresses up to 296 handled in
            // GetControllingString.
            _polling = new List<PollingItem>();
            /* 폴링 설정 */
            _polling.Add (new PollingItem () {
                Index = 1,
                Function = 0x03,
                StartAddress = 0xC8,
                Quantity = 0x66
            });

            // Seven readings, all with scale 1.0 and none with a paired setting value. So each one
            // takes one Excel column and 50 print units, and passes 0 as its setting to the trend
            // statistics. The order must stay in step with ExcelExportTemplate, because list
            // position is the index given to AccumTrend and StatTrendData.
            _mi = new List<MeasurementItem>();
            _mi.Add (new MeasurementItem () {
                Address = 212,
                Name = "CO₂",
                Unit = "ppm",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 213,
                Name = "VOC",
                Unit = "level",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 214,
                Name = Res2Str ("humi"),
                Unit = "%",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 215,
                Name = Res2Str ("temper"),
                Unit = "℃",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 216,
                Name = "PM1.0",
                Unit = "㎍/㎥",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 217,
                Name = "PM2.5",
                Unit = "㎍/㎥",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add (new MeasurementItem () {
                Address = 218,
                Name = "PM10",
                Unit = "㎍/㎥",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false
            });
        }

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from each building
        /// an instance.
        /// </summary>
        public static PT_IAQ07_V10 Instance () {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_IAQ07_V10 ();
                }
            }

            return _instance;
        }

        #region Control
        /// <summary>
        /// Builds the event-log text for a write to a control register, in the plain case as
        /// "&lt;item&gt; &lt;changed&gt; : &lt;value&gt;&lt;unit&gt;". Addresses that are not
        /// listed, and selector values that match none of a case's branches, return an empty
        /// string.
        /// </summary>
        public string GetControllingString (Controller controller, string itemName, string itemUnit, UInt16 address, Double value) {
            string strResult = string.Empty;

            switch (address) {
                case 242:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:

                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                    // Example: item "X", unit "s", value 30 gives "X <changed> : 30s", where
                    // <changed> is the resource text.
                    strResult = string.Format ("{0} {1} : {2}{3}", itemName, Res2Str ("changed"), value, itemUnit);
                    break;
                // OFF Delay시
                case 252:
                case 253:
                case 254:
                case 256:
                case 257:
                case 258:
                    // Zero switches the function off, so the text shows the resource word for
                    // unused instead of "0" followed by the unit.
                    if (value == 0) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("unused"));
                    }
                    else {
                        strResult = string.Format ("{0} {1} : {2}{3}", itemName, Res2Str ("changed"), value, itemUnit);
                    }
                    break;
                case 255:
                    // This register uses -21 as its off value rather than 0. Any other value, 0
                    // included, is printed with its unit.
                    if (value == -21) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("unused"));
                    }
                    else {
                        strResult = string.Format ("{0} {1} : {2}{3}", itemName, Res2Str ("changed"), value, itemUnit);
                    }
                    break;
                case 241:
                    // Selector 0 to 7: 0 names the total, and 1 to 7 name the seven readings in
                    // the same order as the measurement list. Values above 7 leave the text empty.
                    if (value == 0) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("total"));
                    }
                    else if (value == 1) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "CO₂");
                    }
                    else if (value == 2) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "VOC");
                    }
                    else if (value == 3) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("humi"));
                    }
                    else if (value == 4) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("temper"));
                    }
                    else if (value == 5) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM1.0");
                    }
                    else if (value == 6) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM2.5");
                    }
                    else if (value == 7) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM10");
                    }
                    break;
                case 259:
                case 260:
                case 261:
                case 262:
                    // A similar selector, but here 0 means unused and VOC is absent. So 2 is
                    // humidity here, not VOC as under address 241, and values above 6 leave the
                    // text empty.
                    if (value == 0) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("unused"));
                    }
                    else if (value == 1) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "CO₂");
                    }
                    else if (value == 2) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("humi"));
                    }
                    else if (value == 3) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), Res2Str ("temper"));
                    }
                    else if (value == 4) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM1.0");
                    }
                    else if (value == 5) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM2.5");
                    }
                    else if (value == 6) {
                        strResult = string.Format ("{0} {1} : {2}", itemName, Res2Str ("changed"), "PM10");
                    }
                    break;
            }

            return strResult;
        }
        #endregion

        #region Check
        /// <summary>
        /// Decodes the 16-bit alarm word at register 224 into items, adding one entry per set bit,
        /// keyed by bit number. It returns the entry count, or -1 when items is null. items is
        /// cleared first, so nothing from an earlier call remains and Add cannot meet a duplicate
        /// key. Example: word 0x0011 sets bits 0 and 4, giving keys 0 and 4 and a result of 2.
        /// </summary>
        public int CheckWarningData (Controller controller, Byte[] data, Dictionary<int, string> items) {
            if (items == null)
                return -1;

            items.Clear ();
            var nData = CalAddress.mGetConverterAddrToUInt16 (data, 224);	//중요 알림 기능 상태
            if ((nData & (1 << 0)) > 0)
                items.Add (0, Res2Str ("internal_sensor_module_comm"));
            if ((nData & (1 << 1)) > 0)
                items.Add (1, Res2Str ("internal_sensor_module"));
            if ((nData & (1 << 2)) > 0)
                items.Add (2, Res2Str ("temper_sensor"));
            if ((nData & (1 << 3)) > 0)
                items.Add (3, Res2Str ("humi_sensor"));
            if ((nData & (1 << 4)) > 0)
                items.Add (4, Res2Str ("co2_upper_limit"));
            if ((nData & (1 << 5)) > 0)
                items.Add (5, Res2Str ("voc_max"));
            if ((nData & (1 << 6)) > 0)
                items.Add (6, Res2Str ("humi_max"));
            if ((nData & (1 << 7)) > 0)
                items.Add (7, Res2Str ("temper_max"));
            if ((nData & (1 << 8)) > 0)
                items.Add (8, Res2Str ("pm10_max"));
            if ((nData & (1 << 9)) > 0)
                items.Add (9, Res2Str ("pm25_max"));
            if ((nData & (1 << 10)) > 0)
                items.Add (10, Res2Str ("pm100_max"));
            if ((nData & (1 << 11)) > 0)
                items.Add (11, "EEPROM");
            if ((nData & (1 << 12)) > 0)
                items.Add (12, Res2Str ("co2_sensor_expiration_date"));
            if ((nData & (1 << 13)) > 0)
                items.Add (13, Res2Str ("voc_sensor_expiration_date"));
            if ((nData & (1 << 14)) > 0)
                items.Add (14, Res2Str ("pm_sensor_expiration_date"));
            if ((nData & (1 << 15)) > 0)
                items.Add (15, Res2Str ("th_snesor_expiration_date"));

            return items.Count();
        }
        /// <summary>
        /// Reports running for every packet; UpdateUIForControllerItem likewise sets IsRunning to
        /// true on each reply.
        /// </summary>
        public bool CheckControllerIsRunning (Controller controller, Byte[] data) {
            return true;	// 정상상태에서는 무조건 ON
        }
        /// <summary>
        /// Any nonzero alarm word counts as a warning. So this is true exactly when
        /// CheckWarningData would return a count above zero for the same packet.
        /// </summary>
        public bool CheckControllerIsWarning (Controller controller, Byte[] data) {
            if (CalAddress.mGetConverterAddrToUInt16 (data, 224) > 0) // 정상상태는 구분 방법에 대한 조건이 없어서 알림이 있는 경우만 정상이상자 상태(ala_danger에서의 관리)
                return true;
            else
                return false;
        }
        #endregion

        #region Log
        /// <summary>
        /// Feeds the latest polled values into the trend accumulators, one per measurement item.
        /// index counts every item, including ones the gate skips, so an item's accumulator slot
        /// always equals its position in _mi.
        /// </summary>
        public void TrendDataLogging (Controller controller) {
            int index = 0;
            foreach (var item in this._mi) {
                if (item.CheckUsing) {
                    // A gated item is accumulated only while the register at UseAddress holds
                    // UseValue. Subtracting 200 turns an absolute register into an offset within
                    // recent_data.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue) {
                        AccumTrend (controller, item.Address - 200, item.Multiply, index);
                    }
                } else {
                    AccumTrend (controller, item.Address - 200, item.Multiply, index);
                }
                index++;
            }
        }

        /// <summary>
        /// Turns the accumulated buffer into per-item statistics, then empties the buffer and
        /// restarts the logging clock. The statistics must be read before the clear, and the next
        /// period then starts from an empty buffer and a fresh start time.
        /// </summary>
        public TrendLogItems SummaryTrendData (Controller controller) {
            TrendLogItems tli = new TrendLogItems (controller);

            int index = 0;
            foreach (var item in this._mi) {
                // A setting register is read and scaled by 0.1 only for items with
                // UseSettingValue; for example, raw 235 becomes 23.5. For the seven items here, 0
                // and false are passed.
                StatTrendData (controller, tli, item.Address, index, MultiplyToRoundNumber (item.Multiply),
                    (item.UseSettingValue == true) ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue
                    );
                index++;
            }

            controller.ClearLoggingBuffer ();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        #region Excel
        /// <summary>
        /// Writes this controller's block into a daily-report sheet starting at column datum. It
        /// then advances datum past the block so the caller can place the next controller beside
        /// it: one column per item, or two for an item with a setting, which makes 7 here. An
        /// exception from the layout or data writing returns false and leaves datum unchanged,
        /// since datum only moves after both calls succeed.
        /// </summary>
        public bool ExcelPrintData (ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log) {
            try {
                ExcelBaseLayout (worksheet, datum, controller.Name);
                ExcelPrintDataForDaily (worksheet, datum, log);

                foreach (var item in _mi) {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Column titles and registers for trend export. They repeat the constructor's names and
        /// addresses, so the two lists must be edited together.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate (Controller controller) {
            var gp = new ExcelDraw.ExcelTrendGroup (controller.Name, new ExcelDraw.ExcelTrenditems[]{
                new ExcelDraw.ExcelTrenditems("CO₂", 212) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems("VOC", 213) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 214) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 215) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems("PM1.0", 216) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems("PM2.5", 217) { horizontalWidth=10.0 },
                new ExcelDraw.ExcelTrenditems("PM10", 218) { horizontalWidth=10.0 }
            });

            return gp;
        }
        /// <summary>
        /// Draws the header cells and borders of one controller block. EPPlus GetAddress takes the
        /// row first and then the column. So rows 4, 5 and 6 hold the controller name, the item
        /// names and the setting/measure labels, data starts at row 7, and datum is the block's
        /// first column.
        /// </summary>
        private void ExcelBaseLayout (ExcelWorksheet ws, int datum, string controllerName) {
            if (ws == null)
                return;

            int startRow = 0;
            string address = string.Empty;

            int totalItemCnt = 0;
            // totalItemCnt ends as the offset of the block's last column, not as a count. Seven
            // single-column items give 7, minus 1 is 6, so with datum 3 the block spans columns 3
            // to 9.
            foreach (var item in _mi) totalItemCnt += (item.UseSettingValue == true) ? 2 : 1;
            totalItemCnt--;
            startRow = datum + totalItemCnt;
            address = ExcelCellBase.GetAddress (4, datum, 4, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText (ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // From here startRow holds the block's first column, because datum is moved across the
            // columns and reset from this value several times below.
            startRow = datum;
            foreach (var item in _mi) {
                // Item names go in row 5; an item with a setting value gets two merged columns.
                address = ExcelCellBase.GetAddress (5, datum, 5, (item.UseSettingValue == true) ? datum + 1 : datum);
                ws.Cells[address].Merge = true;
                SetExcelText (ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                datum += (item.UseSettingValue == true) ? 2 : 1;
            }

            datum = startRow;
            foreach (var item in _mi) {
                // In row 6, a setting column comes before the same item's measure column. Each
                // labelled column is given width 9.
                if (item.UseSettingValue) {
                    address = ExcelCellBase.GetAddress (6, datum);
                    SetExcelText (ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str ("setting"));
                    ws.Column (datum).Width = 9f;
                    datum++;
                }

                address = ExcelCellBase.GetAddress (6, datum);
                SetExcelText (ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str ("measure"));
                ws.Column (datum).Width = 9f;
                datum++;
            }

            datum = startRow + totalItemCnt;

            // Thin frame whose corner cells run from row 4 to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all the block's columns.
            SetBorderAround (ws, ExcelCellBase.GetAddress (4, startRow), ExcelCellBase.GetAddress (4, datum), ExcelCellBase.GetAddress (6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow), ExcelCellBase.GetAddress (6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelBorderStyle.Thin);

            datum = startRow + totalItemCnt;
            address = ExcelCellBase.GetAddress (5, startRow, 5, datum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datum = startRow;
            datum += totalItemCnt;
            address = ExcelCellBase.GetAddress (6, startRow, 6, datum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress (6, startRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            datum = startRow - 1;
            // datum starts one column before the block, so adding an item's width lands on that
            // item's last column. That column gets a thin right border from row 5 to the last data
            // row, and for a setting/measure pair it also gets a dotted left border that splits
            // the pair.
            foreach (var item in _mi) {
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
                address = ExcelCellBase.GetAddress (5, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue == true)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            datum = startRow + totalItemCnt;
            // Every data row but the last gets a dotted bottom line, so the last row keeps the
            // thin frame.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++) {
                address = ExcelCellBase.GetAddress (col + 7, startRow, col + 7, datum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the stored averages for one register down column col, one per data row starting
        /// at row 7. Entries whose bSet is false leave their cell blank. The array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<UInt16, LogValue[]> logValues, UInt16 address, int col) {
            if (logValues.ContainsKey (address)) {
                LogValue[] value = null;
                if (logValues.TryGetValue (address, out value)) {
                    if (value != null) {
                        var strAddress = string.Empty;
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++) {
                            if (value[row].bSet) {
                                strAddress = ExcelCellBase.GetAddress (row + 7, col);
                                SetExcelText (ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[row].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the data item by item. The local column counter moves by each item's width, so
        /// values land under the headers from ExcelBaseLayout; the caller's datum is not changed
        /// here.
        /// </summary>
        private void ExcelPrintDataForDaily (ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues) {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (var item in _mi) {
                ExcelPrintLogValues (ws, logValues, (ushort)(item.Address), datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }
        #endregion
        #endregion

        #region Data Query
        /// <summary>
        /// Lists item names in measurement order, so a name's position is the index
        /// GetTrendDataItemAddress expects. Returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems (Controller controller, List<string> items) {
            if (items == null)
                return -1;

            items.Clear ();
            foreach (var item in _mi) {
                items.Add (item.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// Maps a trend index back to its register. An index at or past the end returns 0xFFFF;
        /// index must not be negative.
        /// </summary>
        public UInt16 GetTrendDataItemAddress (int index) {
            if (this._mi.Count <= index)
                return (UInt16)0xFFFF;

            return (UInt16)this._mi[index].Address;
        }

        #region Polling
        /// <summary>
        /// With exactly one polling block, which is the case for this model, this returns -1, and
        /// GetPollingData then returns null for every index. Only lists of two or more blocks are
        /// reported by their count.
        /// </summary>
        public int GetPollingDataCount () {
            if (_polling.Count == 1)
                return -1;

            return _polling.Count;
        }

        public Byte[] GetPollingData (Byte id, int index) {
            if (_polling.Count > 1) {
                if (index < _polling.Count)
                    return MakePollingData (id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }
        #endregion

        #region Event
        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData (Controller controller, byte[] packet, int length) {
            return false;
        }
        #endregion
        #endregion

        #region Print
        /// <summary>
        /// Print width in layout units: 50 per item, or 100 for an item with a setting, so 350 for
        /// the seven items here. PrintLogData uses it as the width of the title box.
        /// </summary>
        public int GetPrintPageWidth () {
            int nWidth = 0;

            foreach (var item in _mi) {
                if (item.UseSettingValue)
                    nWidth += 100;
                else
                    nWidth += 50;
            }

            return nWidth;
        }
        /// <summary>
        /// Draws the printed header: a 149-high title box starting at y 70 for the controller name,
        /// a 20-high row of item names, and a 20-high row of setting/measure labels. Then
        /// PrintLogDataItem draws one column of logged values per item. The column steps add up the
        /// same way as GetPrintPageWidth, so the title box spans exactly the item columns.
        /// </summary>
        public void PrintLogData (Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo) {
            int leftOffsetTemp = 0;

            int y = 70;
            int width = GetPrintPageWidth ();

            int itemWidth = 50;
            int itemWidth2 = 100;

            int itemHeight = 20;
            int itemHeight2 = 149;

            DrawTextWithRect (controller.Name, g, mControllerNameFont, leftOffset, y, width, itemHeight2, mSFAlignmentCenter);

            y += itemHeight2;
            foreach (var item in _mi) {
                if (item.UseSettingValue) {
                    DrawTextWithRect (item.Name, g, mNormalFont, leftOffset + leftOffsetTemp, y, itemWidth2, itemHeight, mSFAlignmentCenter);

                    leftOffsetTemp += itemWidth2;
                }
                else {
                    DrawTextWithRect (item.Name, g, mNormalFont, leftOffset + leftOffsetTemp, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    leftOffsetTemp += itemWidth;
                }
            }
            y += itemHeight;
            leftOffsetTemp = 0;

            // A 100-wide item is split into two 50-wide labels under its name, setting first and
            // then measure.
            foreach (var item in _mi) {
                if (item.UseSettingValue) {
                    DrawTextWithRect (Res2Str ("setting"), g, mTimeFont, leftOffset + leftOffsetTemp, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    leftOffsetTemp += itemWidth;

                    DrawTextWithRect (Res2Str ("measure"), g, mTimeFont, leftOffset + leftOffsetTemp, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    leftOffsetTemp += itemWidth;
                }
                else {
                    DrawTextWithRect (Res2Str ("measure"), g, mTimeFont, leftOffset + leftOffsetTemp, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    leftOffsetTemp += itemWidth;
                }
            }
            y += itemHeight;
            var top = y;

            // leftOffset is the parameter's own copy and moves across by each item's width, so
            // each value column sits under its header. y stays at the first value row for every
            // item.
            foreach (var item in _mi) {
                PrintLogDataItem (g, item.Address, logValues, leftOffset, y, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += itemWidth2;
                else
                    leftOffset += itemWidth;
            }
        }
        #endregion

        #region Controller
        /// <summary>
        /// Creates a new detail view on each call and initializes its UI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView (Controller controller) {
            DetailView.BaseDetailView dt = new DetailView.DV_IAQ07_V10 (controller);

            dt.InitializeUI ();

            return dt;
        }
        #endregion

        #region UI
        public XControls.ControllerItem GetControllerItem (Common.Controller controller) {
            // Four caption and placeholder pairs, shown until the first reply. Their order must
            // match Value1Current to Value4Current in UpdateUIForControllerItem.
            return new XControls.ControllerItem (controller.ConverterID, controller.ID, controller.Name, 
                $"{Res2Str("temper")} / {Res2Str("humi")}", "-℃ / -%",
                "CO₂", "-ppm",
                "PM2.5", "-㎍/㎥",
                "PM10", "-㎍/㎥",
                4,
                false, false, false);
        }

        public void NoReplyForControllerItem (XControls.ControllerItem item, Common.Controller controller) {
            item.InitDataForNoReply ();
        }

        public void UpdateUIForControllerItem (XControls.ControllerItem item, Common.Controller controller, Byte[] packet) {
            byte[] nAirQuality = new byte[2];
            string strQuality = string.Empty;

            // Temperature is read as signed, so readings below zero keep their minus sign.
            // Humidity is read with the register's high bit ignored, CO₂ is read as unsigned, and
            // the two PM values are read as signed.
            item.Value1Current = $"{CalAddress.mGetConverterAddrToInt16 (packet, 215)}℃ / {CalAddress.mGetConverterAddrToUInt16IgnoreHighBit (packet, 214)}%";
            item.Value2Current = $"{CalAddress.mGetConverterAddrToUInt16 (packet, 212)}ppm";
            item.Value3Current = $"{CalAddress.mGetConverterAddrToInt16 (packet, 217)}㎍/㎥";
            item.Value4Current = $"{CalAddress.mGetConverterAddrToInt16 (packet, 218)}㎍/㎥";

            // Running and connected are set on every reply. The warning flag is copied from the
            // controller, not decoded from this packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlanPanel
        public void UpdateFloorPlanPanel (FloorPlanPanel panel, Controller controller, Byte[] packet) {
            // The floor-plan update is handed to the shared BaseFPPProcess instance, which
            // receives the raw packet unchanged.
            BaseFPPProcess.Instance.UpdateFPP (panel, controller, packet);
        }
        #endregion
        #region Action
        public void RunControl (Controller controller, bool bRun) {
        }

        public void SetClock (Controller controller) {

        }
        #endregion

        #region Variable
        /// <summary>
        /// volatile so that a thread passing the unlocked null check in Instance sees a fully
        /// constructed object. syncRoot is the lock used only for that first creation.
        /// </summary>
        private static volatile PT_IAQ07_V10 _instance = null;
        private static object syncRoot = new Object ();
        #endregion
    }
}
