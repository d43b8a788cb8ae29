/*
 * Implements the process protocol for an air-quality controller reporting PM1.0, PM2.5, PM10 and
 * VOC, as a lazily created singleton. The constructor defines one Modbus function 3 read of 0x53
 * registers starting at 0xC8, and register reads from controller buffers here use the address
 * minus 0xC8 as the index. Register 0xD6 is a warning bitmask read by both warning checks, and
 * register 0x116 selects the VOC unit shown in the UI. The _mi list drives trend logging,
 * statistics, the Excel daily sheet and the printed report, each walking it in the same order and
 * giving each item one slot, or two when UseSettingValue is set. SummaryTrendData clears the
 * logging buffer, so it has to run after the TrendDataLogging calls it summarizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Drawing;

using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;
using Common.ExcelDraw;

using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    //////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// アイエアメッセージフォーマット(Version:2.02)
    /// </summary>
    public class PT_IAQ03_V202 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Init
        /// <summary>
        /// hiding constructor because of singleton
        /// </summary>
        private static volatile PT_IAQ03_V202 _instance = null;
        /// <summary>
        /// Lock object for the double-checked creation below; together with the volatile field it
        /// keeps two threads from each building an instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// The first check skips the lock once the instance exists, and the second check inside the
        /// lock stops a thread that waited on the lock from creating a second instance.
        /// </summary>
        public static PT_IAQ03_V202 Instance()
        {
            if(_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IAQ03_V202();
                }
            }
            return _instance;
        }
        
        /// <summary>
        /// Private so that Instance() is the only way to obtain the object; the lists built here
        /// are the fixed configuration that every other method reads.
        /// </summary>
        private PT_IAQ03_V202()
        {
            _polling  = new List<PollingItem>();
            // One block covering 0xC8 through 0x11A (0xC8 + 0x53 - 1), which includes the
            // measurements at 0xD0 to 0xD3, the warning word at 0xD6 and the VOC unit register at
            // 0x116.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 0xC8, Quantity = 0x53 });
                        
            _mi = new List<MeasurementItem>();
            // List order matters: the trend log slot, the Excel column and the print column of
            // each item all follow its position here. SettingAddress is only read when
            // UseSettingValue is true, and it is false for all four items.
            _mi.Add(new MeasurementItem() { Address = 0xD0, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 0xD1, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 0xD2, Name = "PM10", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 0xD3, Name = "VOC", Unit = "ppb", Multiply = 1.0, SettingAddress = 0xC8, UseSettingValue = false });            
        }
        #endregion Init

        #region base-override
        //No.1
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            // Builds the message for a written register: the value with its unit, or a fixed word
            // for special values. Addresses not listed below, and values of 0x0105 outside 0 to 4,
            // fall through and return an empty string.
            switch (address)
            {
                case 0x00F4:
                case 0x00F5:
                case 0x00F6:
                case 0x00F7:
                case 0x00F8:
                case 0x00F9:
                case 0x00FA:
                case 0x00FB:
                case 0x00FC:
                case 0x00FD:
                case 0x00FE:
                case 0x0106:
                case 0x0107:
                case 0x0108:
                case 0x0109:
                case 0x010A:
                case 0x010B:
                case 0x010C:
                case 0x010D:
                case 0x010E:
                case 0x0110:
                case 0x0112:
                case 0x0113:
                    strResult = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00FF:
                case 0x0100:
                case 0x0101:
                case 0x0102:
                case 0x0103:
                    // For these registers a value of 0 means the setting is switched off, so the
                    // message shows the unused text and no number. Any other value is shown with
                    // its unit, for example 35 with unit ppb gives "name changed : 35ppb".
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x0105:
                    // 0x0105 holds a selector and not a quantity: 0 means unused and 1 to 4 select
                    // PM1.0, PM2.5, PM10 or VOC, in the same order as _mi.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), "PM10");
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}",
                            itemName, Res2Str("changed"), "VOC");
                    break;
            }
            
            return strResult;
        }
        
        //No.2
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 so callers can tell a missing dictionary apart from a count of zero; the
            // dictionary is cleared so earlier warnings are not kept.
            if (items == null) return -1;
            items.Clear();

            // 0xD6 is a bitmask in which each set bit is a separate alarm, decoded one bit at a
            // time below.
            int nWarningData = Util.CalAddress.mGetConverterAddrToUInt16(data, 0xD6);

            if ((nWarningData & 0x1) > 0)   items.Add(0, Res2Str("internal_sensor_module_comm"));
            if ((nWarningData >> 1 & 0x1) > 0)   items.Add(1, Res2Str("internal_sensor_module"));
            if ((nWarningData >> 2 & 0x1) > 0)   items.Add(2, Res2Str("voc_sensor_comm"));
            if ((nWarningData >> 3 & 0x1) > 0)   items.Add(3, Res2Str("pm10_max"));
            if ((nWarningData >> 4 & 0x1) > 0)   items.Add(4, Res2Str("pm25_max"));
            if ((nWarningData >> 5 & 0x1) > 0)   items.Add(5, Res2Str("pm100_max"));
            if ((nWarningData >> 6 & 0x1) > 0)   items.Add(6, Res2Str("voc_max"));
            // Bit 7 is skipped, so from bit 8 onward the dictionary key is the bit number minus
            // one. For example, a word of 0x0105 sets bits 0, 2 and 8, which gives keys 0, 2 and 7
            // and a return value of 3.
            if ((nWarningData >> 8 & 0x1) > 0)   items.Add(7, Res2Str("pm_sensor_expiration_date"));
            if ((nWarningData >> 9 & 0x1) > 0)   items.Add(8, "EEPROM");

            return items.Count();
        }

        //No.3
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // No running flag is read from the data, so the controller is reported as running
            // whenever this is asked.
            return true;
        }

        //No.4
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero warning word counts as a warning, including bits such as bit 7 that
            // CheckWarningData does not list as items.
            if (Util.CalAddress.mGetConverterAddrToUInt16(data, 0xD6) > 0)
                return true;
            return false;
        }

        //No.5
        public void TrendDataLogging(Controller controller)
        {
            // nLogIndex is increased for every item whether or not it is logged, so an item's log
            // slot always matches its position in _mi.
            int nLogIndex = 0;
            foreach(MeasurementItem mi in _mi)
            {
                if (mi.CheckUsing)
                {
                    // Items that report CheckUsing are logged only when the register at UseAddress
                    // holds UseValue; the index uses the same minus 0xC8 offset as every other
                    // buffer read.
                    if (controller.recent_data[mi.UseAddress - 0xC8] == mi.UseValue)
                    {
                        AccumTrend(controller, mi.Address - 0xC8, mi.Multiply, nLogIndex);
                    }
                }
                else
                {
                    // VOC is not taken from a single 16-bit register but through the 32-bit CDAB
                    // helper on the byte buffer with base 0xC8, as in UpdateUIForControllerItem,
                    // so it goes through AccumTrend_Value and is not scaled by Multiply.
                    if (mi.Address == 0xD3) // VOC
                    {
                        AccumTrend_Value(controller, 
                            Util.CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 0xC8, 0xD3), 
                            nLogIndex);
                    }
                    else
                    {
                        AccumTrend(controller, mi.Address - 0xC8, mi.Multiply, nLogIndex);
                    }
                }
                nLogIndex++;
            }
        }
        
        //No.6
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems resultItems = new TrendLogItems(controller);
            int nIndex = 0;

            foreach (MeasurementItem mi in _mi)
            {
                // Addresses are passed as they are, while the setting value is read from
                // recent_data at SettingAddress minus 0xC8 and multiplied by 0.1, for example a
                // raw value of 250 gives 25.0. Items without a setting pass 0 and false.
                StatTrendData(controller, resultItems, mi.Address, nIndex,
                    MultiplyToRoundNumber(mi.Multiply),
                    (mi.UseSettingValue) ? controller.recent_data[mi.SettingAddress - 0xC8] * 0.1 : 0,
                    mi.UseSettingValue);
                nIndex++;
            }

            // Clearing the buffer and restarting the first logging time after the statistics are
            // built makes the next summary cover only data logged from this point on.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return resultItems;
        }
        
        //No.7
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first and the values second. datum is then moved past this
                // controller's columns so that the caller's next controller starts in the next
                // free column.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Four items without setting values move datum on by 4. This has to use the same
                // one-or-two rule as ExcelBaseLayout and ExcelPrintDataForDaily, or the next
                // controller would overlap this one or leave a gap.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum += 2;
                    else
                        datum++;
                }
            }
            catch
            {
                // Any exception is reported as false. datum has not been advanced yet at that
                // point, because the loop that moves it runs after both drawing calls.
                return false;
            }
            return true;
        }

        //No.8
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Lists the same four addresses as _mi, so the export columns line up with the logged
            // items.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("PM1.0", 0x00D0) {horizontalWidth = 10},
                new ExcelTrenditems("PM2.5", 0x00D1) {horizontalWidth = 10},              
                new ExcelTrenditems("PM10", 0x00D2) {horizontalWidth = 10},
                new ExcelTrenditems("VOC", 0x00D3) {horizontalWidth = 10}
            });

            return group;
        }
        #endregion base-override

        #region Excel
        /// <summary>
        /// 엑셀 기본 레이아웃 Drawing
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first and then the column, so datum and rowToBe
            // below are column numbers. Row 4 holds the controller name, row 5 the item names, row
            // 6 the setting or measure labels, and rows from 7 onward the records.
            if (ws == null) return;
                    
            int columnCount = 0;
            string strAddress = string.Empty;
            int rowToBe = 0;

            #region calculate the number of items for setting and measure
            int nInformItemCount = 0;
            foreach (var mi in _mi)
            {
                nInformItemCount += mi.UseSettingValue ? 2 : 1;
            }
            // Turns the number of columns into the offset of the last one. Four single-column
            // items give 4 - 1 = 3, so the block runs from datum to datum + 3.
            nInformItemCount--; // decrement the index
            #endregion

            #region controller name merged celss
            rowToBe = datum + nInformItemCount;
            // Merges row 4 across every column of this controller so the name spans all its items.
            strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, rowToBe);//Item Name
            ws.Cells[strAddress].Merge = true;

            SetExcelText(ws, strAddress, 10f, "",
                        true,
                        ref excelFontColor,
                        ref excelCellColor,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center,
                        controllerName);

            rowToBe = datum;

            foreach (MeasurementItem mi in _mi)
            {
                // For an item with a setting value the pre-increment makes the name cover two
                // columns and leaves rowToBe on the second one, and the increment after the call
                // then moves on to the next item.
                strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, rowToBe, 5, 
                    (mi.UseSettingValue) ? ++rowToBe : rowToBe);//Item Name
                ws.Cells[strAddress].Merge = true;

                SetExcelText(ws, strAddress, 10f, "",
                        false,
                        ref excelFontColor,
                        ref excelCellColor3,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center,
                        mi.Name);
                    
                rowToBe++;
            }

            rowToBe = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // A setting column, when present, comes before the measure column in row 6, and
                // both columns are set to width 9.
                if (mi.UseSettingValue)               
                {
                    strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, rowToBe);
                    SetExcelText(ws, strAddress, 9f, "",
                            false,
                            ref excelFontColor,
                            ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            Res2Str("setting"));
                    ws.Column(rowToBe).Width = 9;
                    rowToBe++;
                }

                strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, rowToBe);
                SetExcelText(ws, strAddress, 9f, "",
                            false,
                            ref excelFontColor,
                            ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            Res2Str("measure"));
                ws.Column(rowToBe).Width = 9;
                rowToBe++;
            }
            #endregion

            #region drawing border
            rowToBe = datum + nInformItemCount;
            // Draws the outline of the block from row 4 down to the last record row, which is row
            // 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT, across all of this controller's columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, rowToBe),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowToBe), ExcelBorderStyle.Thin);

            rowToBe = datum + nInformItemCount;

            strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, rowToBe);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            rowToBe = datum;
            rowToBe += nInformItemCount;

            strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, rowToBe);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowToBe = datum;
            strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, rowToBe, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowToBe);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and stepping by each item's width puts rowToBe on
            // the item's last column. That column gets a thin right border as the item separator,
            // and items with a setting get a dotted left border between their two columns.
            rowToBe = datum - 1;
            MeasurementItem mi2;
            foreach (MeasurementItem mi in _mi)
            {
                mi2 = mi;
                if (mi2.UseSettingValue)
                    rowToBe += 2;
                else
                    rowToBe++;

                strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, rowToBe, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowToBe);
                ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (mi2.UseSettingValue)
                    ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            rowToBe = datum + nInformItemCount;
            // Every record row except the last gets a dotted bottom border; the last row already
            // has the thin border drawn around the block.
            for (int nCol = 0; nCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; nCol++)
            {
                strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(7 + nCol, datum, 7 + nCol, rowToBe);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            #endregion
        }
    
        /// <summary>
        /// Daily Data Print
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="logValues"></param>
        /// <param name="address"></param>
        /// <param name="col"></param>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            // Writes a single column of averages. Entries with bSet false stay blank, and the
            // array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT values.
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string strAddress = string.Empty;
                        for (int nCol = 0; nCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nCol++)
                        {
                            if (values[nCol].bSet)
                            {
                                // Record nCol goes to row nCol + 7, right under the three header
                                // rows and the name row drawn by ExcelBaseLayout.
                                strAddress = OfficeOpenXml.ExcelCellBase.GetAddress(nCol + 7, col);

                                SetExcelText(ws, strAddress, 8f, "",
                                        false,
                                        ref excelFontColor,
                                        ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        values[nCol].avg);                                
                            }
                        }                        
                    }
                }
            }
        }
        
        /// <summary>
        /// 일간 데이터 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach(MeasurementItem mi in _mi)
            {
                // Each item is written from the column where ExcelBaseLayout placed it; datum is a
                // copy here, so moving it on does not change the caller's value.
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }
        #endregion

        #region Polling
        //No.1
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Names are added in _mi order, so the position of a name here is the index that
            // GetTrendDataItemAddress expects.
            if (items == null) return -1;
            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        //No.2
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of the list.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }

        //No.3
        public int GetPollingDataCount()
        {
            // A single polling block is reported as -1 and not as 1; with the one block set in the
            // constructor this returns -1.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        //No.4
        public byte[] GetPollingData(byte id, int index)
        {
            // Packets are built only when more than one block exists, so with the single block set
            // up here this returns null for every index.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }
        #endregion Polling

        #region Packet
        //No.1
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // No received packet is accepted by this protocol's own check.
            return false;
        }
        #endregion Packet

        #region Print
        //No.1
        public int GetPrintPageWidth()
        {
            // 50 units per item and 100 for an item with a setting column; the four items here
            // give 200. PrintLogData uses the same rule for its columns.
            int nWidth = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    nWidth += 100;
                else
                    nWidth += 50;
            }

            return nWidth;
        }

        //No.2
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nIndex = 0;
            // The report starts 70 units down: a 30-unit band for the controller name, then one
            // 20-unit row each for the item names and the setting or measure labels, and after
            // that the log rows.
            int nTop = 70;
            int nWidth = GetPrintPageWidth();
            int nSetWidth = 50;
            // nMeasureWidth is the width of a two-cell item (setting plus measure) and nSetWidth
            // the width of one cell; the header loops below pick between them with
            // UseSettingValue.
            int nMeasureWidth = nSetWidth * 2;
            int nCellHeight = 20;
            int nTopIndex = 0;

            //Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nWidth, 30, mSFAlignmentCenter);

            nTop += 30;

            //Field
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + nIndex, nTop, nMeasureWidth, nCellHeight, mSFAlignmentCenter);
                    nIndex += nMeasureWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + nIndex, nTop, nSetWidth, nCellHeight, mSFAlignmentCenter);
                    nIndex += nSetWidth;
                }
            }

            nTop += nCellHeight;

            //Sub Field
            nIndex = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + nIndex, nTop, nSetWidth, nCellHeight, mSFAlignmentCenter);
                    nIndex += nSetWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nIndex, nTop, nSetWidth, nCellHeight, mSFAlignmentCenter);
                    nIndex += nSetWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nIndex, nTop, nSetWidth, nCellHeight, mSFAlignmentCenter);
                    nIndex += nSetWidth;
                }
            }

            nTop += nCellHeight;
            nTopIndex = nTop;

            //Log Data
            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset is a value parameter, so moving it on for each item changes only
                // where this call draws and not the caller's value.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, nTop, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += nMeasureWidth;
                else
                    leftOffset += nSetWidth;
            }
        }
        #endregion Print

        #region UI Drawing
        //No.1
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to use.
            BaseDetailView oView = new DV_IAQ03_V202(controller);
            oView.InitializeUI();
            return oView;
        }

        //No.2
        public ControllerItem GetControllerItem(Controller controller)
        {
            string strUnit = string.Empty;
            // Index 0x4E is register 0x116 (0xC8 + 0x4E), the same VOC unit register that
            // UpdateUIForControllerItem reads from the packet: 0 is ppb, 1 is ppm, and any other
            // value is ㎍/㎥.
            if (controller.recent_data[0x4E] == 0)
                strUnit = "ppb";
            else if (controller.recent_data[0x4E] == 1)
                strUnit = "ppm";
            else
                strUnit = "㎍/㎥";

            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "PM1.0", "-㎍/㎥", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥",
                "VOC", strUnit, 4, false, false, false);
        }

        //No.3
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        //No.4
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] arrValues = new byte[2];

            string strPm01 = string.Empty;
            string strPm02 = string.Empty;

            string vocUnit = string.Empty;
            // The packet is read with absolute register addresses, while recent_data elsewhere is
            // read with the minus 0xC8 offset.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 0x116) == 0)
                vocUnit = "ppb";
            else if (Util.CalAddress.mGetConverterAddrToInt16(packet, 0x116) == 1)
                vocUnit = "ppm";
            else
                vocUnit = "㎍/㎥";
            
            item.Value1Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD0));
            item.Value2Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD1));
            item.Value3Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD2));
            // Each value is shown as number, dash, unit, for example "12-㎍/㎥"; VOC goes through
            // the same 32-bit CDAB read as trend logging.
            item.Value4Current = string.Format("{0}-{1}", Util.CalAddress.mGetConverterAddrToInt32CDAB(packet, 0xC8, 0xD3), vocUnit);

            // The controller is marked running and connected because a reply was received; the
            // warning flag is copied from the controller and not worked out from this packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //No.5
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion UI Drawing

        #region Control
        //No.1
        public void RunControl(Controller controller, bool bRun)
        {
            // This protocol has no run or stop command, so the call does nothing.
            ;
        }

        //No.2
        public void SetClock(Controller controller)
        {
            DateTime tmToday = DateTime.Now;
            // Writes six registers from 0xC8 with function 16: hour, minute, second, day, month,
            // and the year minus 2000 as a two-digit value.
            byte[] node = GetFC16Packet(controller.ID, (UInt16)0xC8, new int[] { tmToday.Hour, tmToday.Minute, tmToday.Second, tmToday.Day, tmToday.Month, tmToday.Year - 2000 });

            if (node == null) return;

            // If the packet cannot be built or queued, the method simply returns and the caller is
            // not told about the failure.
            if (XProtocolManager.Instance().SetCommandForController(controller, node, node.Length) == false) return;
        }
        #endregion Control
    }
}
