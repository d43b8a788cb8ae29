/*
 * Describes one controller type's register map and turns its polled register words into monitor
 * values, warnings, trend logs, Excel sheets and printed pages. A single shared instance holds the
 * measurement list (_mi) and the polling plan (_polling), and nearly every method walks _mi in the
 * same order. An item with UseSettingValue takes two columns, setting and then measure; any other
 * item takes one. The Excel header, Excel data, print header and print data all advance their
 * column position by that same rule, so they line up. Pressure items at registers 5 to 7 are
 * scaled by a factor read from register 21, not by their own Multiply.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.Utility;

namespace XProtocol.ProcessProtocol
{
    internal class PT_MPC4HLO_20210913 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance() still sees a fully
        /// built object.
        /// </summary>
        private static volatile PT_MPC4HLO_20210913 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each building
        /// one.
        /// </summary>
        public static PT_MPC4HLO_20210913 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_MPC4HLO_20210913();
                }
            }

            return _instance;
        }

        private PT_MPC4HLO_20210913()
        {
            // The order of this list sets the trend index, the Excel column order and the print
            // column order. The first two items also carry setting registers 27 and 28, so each
            // gets a setting column beside its measured column.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 5, Name = Res2Str("lp"), Unit = "", Multiply = 0.1, SettingAddress = 27, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 6, Name = Res2Str("hp"), Unit = "", Multiply = 0.1, SettingAddress = 28, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 7, Name = Res2Str("op"), Unit = "", Multiply = 0.1 });
            _mi.Add(new MeasurementItem { Address = 9, Name = Res2Str("lp_refrigerant_gas_temp"), Unit = "", Multiply = 0.1 });
            _mi.Add(new MeasurementItem { Address = 10, Name = Res2Str("hp_refrigerant_gas_temp"), Unit = "", Multiply = 0.1 });

            _polling = new List<PollingItem>();
            // One poll with function code 3 reads 51 words from address 0, covering registers 0 to
            // 50. That range includes the status word at 4, the measurements at 5 to 10, the
            // pressure unit at 21 and the settings up to 48 handled in GetControllingString.
            _polling.Add(
                new PollingItem
                {
                    Index = 1,
                    Function = 3,
                    StartAddress = 0,
                    Quantity = 51
                });
        }

        /// <summary>
        /// Builds the text for a log line after a setting register changes. Any address not listed
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // Register 21 holds the pressure unit code: 0, 1 and 2 map to three named units,
                // and any other value, including a fraction, falls through to psi.
                case 21:
                    if (value == 0) str = string.Format("{0} {1} : ㎏f", itemName, Res2Str("changed"));
                    else if (value == 1) str = string.Format("{0} {1} : bar", itemName, Res2Str("changed"));
                    else if (value == 2) str = string.Format("{0} {1} : ㎫", itemName, Res2Str("changed"));
                    else str = string.Format("{0} {1} : psi", itemName, Res2Str("changed"));
                    break;
                // Register 22 holds the refrigerant code from 0 to 5. Any other value is reported
                // as R23.
                case 22:
                    if (value == 0) str = string.Format("{0} {1} : R22", itemName, Res2Str("changed"));
                    else if (value == 1) str = string.Format("{0} {1} : R134A", itemName, Res2Str("changed"));
                    else if (value == 2) str = string.Format("{0} {1} : R404A", itemName, Res2Str("changed"));
                    else if (value == 3) str = string.Format("{0} {1} : R407C", itemName, Res2Str("changed"));
                    else if (value == 4) str = string.Format("{0} {1} : R410A", itemName, Res2Str("changed"));
                    else if (value == 5) str = string.Format("{0} {1} : R507", itemName, Res2Str("changed"));
                    else str = string.Format("{0} {1} : R23", itemName, Res2Str("changed"));
                    break;
                case 23:
                    if (value == 0) str = string.Format("{0} {1} : ℃", itemName, Res2Str("changed"));
                    else str = string.Format("{0} {1} : ℉", itemName, Res2Str("changed"));
                    break;
                case 24:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // These registers hold plain numeric settings, so the raw value is written as it
                // arrives with the caller's unit appended. For example, value 12 with unit "℃"
                // gives "<name> <changed> : 12℃".
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 35:
                case 37:
                case 39:
                case 40:
                case 43:
                case 44:
                case 47:
                case 48:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with one message per set alarm bit of the status word at register 4 and
        /// returns how many were added. A null list returns -1.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Messages from the previous call are removed first, so the dictionary only ever shows
            // the current status.
            items.Clear();

            int status =
                              CalAddress.mGetConverterAddrToUInt16(data, 4, 0);

            // Only bits 0, 1 and 2 are decoded. A status of 5 (binary 101) adds keys 0 and 2.
            if ((status & 1) > 0) items.Add(0, Res2Str("lp_sensor"));
            if (((status >> 1) & 1) > 0) items.Add(1, Res2Str("hp_sensor"));
            if (((status >> 2) & 1) > 0) items.Add(2, Res2Str("op_sensor"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Any nonzero status counts as a warning, including bits above bit 2. So a status of 8
        /// sets the warning flag while CheckWarningData lists no message.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort status = CalAddress.mGetConverterAddrToUInt16(data, 4, 0);
            return status > 0;
        }

        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            // Register 21 is the pressure unit code, and the helper turns it into the scale that
            // gives pressure readings in that unit.
            double pressureMultiply = Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);

            foreach (MeasurementItem m in _mi)
            {
                // Registers 5 to 7 are the pressure readings, so they use the unit-dependent scale
                // instead of their fixed 0.1. Registers 9 and 10 keep 0.1.
                if (m.Address >= 5 && m.Address <= 7)
                    AccumTrend(controller, m.Address, pressureMultiply, index);
                else
                    AccumTrend(controller, m.Address, m.Multiply, index);
                // index is the position in _mi, and SummaryTrendData must use the same position to
                // read the same accumulated series.
                index++;
            }
        }

        /// <summary>
        /// Closes a logging period: turns the accumulated samples into summary statistics per
        /// measurement, then empties the buffer. It must therefore run after the TrendDataLogging
        /// calls for that period.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            int index = 0;

            double pressureMultiply = Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);

            foreach (MeasurementItem m in _mi)
            {
                if (m.Address >= 5 && m.Address <= 7)
                {
                    // For pressure items the setting register is scaled by the same unit factor as
                    // the reading, so register 27 is compared with register 5 in matching units.
                    StatTrendData(controller, items, m.Address, index, MultiplyToRoundNumber(m.Multiply),
                     m.UseSettingValue ? controller.recent_data[m.SettingAddress] * pressureMultiply : 0, m.UseSettingValue);
                }
                else
                {
                    // Non-pressure items with a setting would scale it by 0.1. None of the current
                    // non-pressure items uses a setting value.
                    StatTrendData(controller, items, m.Address, index, MultiplyToRoundNumber(m.Multiply),
                                  m.UseSettingValue ? controller.recent_data[m.SettingAddress] * 0.1 : 0, m.UseSettingValue);
                }

                index++;
            }

            // Clearing the buffer and restarting the first-logging time begins the next period, so
            // a second call without new logging would summarise an empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws the header and the data for this controller starting at column datum, then moves
        /// datum past the columns used so the next controller starts to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                int HowManyItem = 0;

                // Column count: two per setting item, one otherwise. With the current list that is
                // 2+2+1+1+1 = 7.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        HowManyItem = HowManyItem + 2;
                    else
                        HowManyItem++;
                }


                // datum only advances when drawing succeeded. On an exception the method returns
                // false before this line and leaves datum unchanged.
                datum = datum + HowManyItem;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Describes the exported series for each measurement. Setting items get a second entry
            // whose final flag is true, marking it as the setting series for the same address.
            ExcelTrendGroup TGroup = new ExcelTrendGroup();
            TGroup.GroupTitle = controller.Name;
            ExcelTrenditems TItem = null;


            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    TItem = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false),
                                new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    TItem = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                TGroup.list.Add(TItem);
            }

            return TGroup;
        }

        /// <summary>
        /// Lays out header rows 4 to 6 and the borders of the data block, which runs down to row 6
        /// + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int col = 0;
            string address = string.Empty;
            int HowManyItem = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    HowManyItem = HowManyItem + 2;
                else
                    HowManyItem++;
            }

            // Turns the column count into an offset to the last column, so datum + 6 is the last
            // column with the current 7-column layout.
            HowManyItem--;

            col = datum + HowManyItem;
            // Row 4 merges across all this controller's columns to hold its name.
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, string.Empty, true, ref BaseProcessProtocolData.excelFontColor,
                           ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center, controllerName);


            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // ++col makes the name cell span two columns (for example 2 to 3). The col++
                    // below then moves past both of them.
                    address = ExcelCellBase.GetAddress(5, col, 5, ++col);
                }
                else
                {
                    address = ExcelCellBase.GetAddress(5, col, 5, col);
                }

                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor,
                                ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                                ExcelVerticalAlignment.Center, item.Name);
                col++;
            }


            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Setting items write "setting" first and "measure" in the next column. This order
                // must match the one used by ExcelPrintLogValues and PrintLogData.
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, address, 9f, string.Empty, false,
                                           ref BaseProcessProtocolData.excelFontColor,
                                           ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                                           ExcelVerticalAlignment.Center, Res2Str("setting"));

                    ws.Column(col).Width = 9;
                    col++;
                }

                address = ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, address, 9f, string.Empty, false,
                                      ref BaseProcessProtocolData.excelFontColor,
                                      ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                                      ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(col).Width = 9;
                col++;
            }

            col = datum + HowManyItem;
            // A thin frame around the whole block, from row 4 down to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, col),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                                ExcelBorderStyle.Thin);

            col = datum + HowManyItem;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col = col + HowManyItem;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            // Dotted right edge on the first column, from row 6 to the bottom.
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width lands col on the
            // item's last column. With datum = 2 the thin right borders fall on columns 3, 5, 6, 7
            // and 8.
            col = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    col = col + 2;
                else
                    col++;

                address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                // For a two-column item the left edge of its last column is the line between
                // setting and measure, so it is drawn dotted.
                if(item.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            col = datum + HowManyItem;
            // Dotted lines under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT separate the data
            // rows. The bottom of the last row is the thin frame drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(6 + i + 1, datum,
                                                       6 + i + 1, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each measurement's logged values starting at its own column, advancing by the
        /// same one-or-two width used in ExcelBaseLayout.
        /// </summary>
        private void ExcelPrintData(
                                       ExcelWorksheet ws,
                                       int datum,
                                       Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum++;
            }
        }


        /// <summary>
        /// Returns the display names in _mi order; a position in this list is the index accepted by
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem m in _mi)
            {
                items.Add(m.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index past the end returns 0xFFFF instead of throwing.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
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
        /// Printed width in the same units as PrintLogData: 100 per setting item and 50 otherwise,
        /// which is 350 for the current list.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width = width + 100;
                else
                    width = width + 50;
            }

            return width;
        }

        /// <summary>
        /// Draws, top to bottom, the controller name at offset 70 (30 high), item names at 100,
        /// setting/measure labels at 120 and log values from 140. Each column advances by 50, or by
        /// 100 for setting items.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int colOffset = 0;
            int timeOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int col_width = 50;
            int col_width_setValue = col_width * 2;
            const int nameHeight = 20;
            const int contollerHeight = 30;

            DrawTextWithRect(
                          controller.Name,
                            g,
                             mControllerNameFont,
                             leftOffset,
                             timeOffset,
                            pageWidth,
                             contollerHeight,
                             mSFAlignmentCenter);

            // timeOffset is used as the vertical position. It moves down by each header row's
            // height.
            timeOffset += contollerHeight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + colOffset, timeOffset, col_width_setValue, nameHeight, mSFAlignmentCenter);
                    colOffset = colOffset + col_width_setValue;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + colOffset, timeOffset, col_width, nameHeight, mSFAlignmentCenter);
                    colOffset = colOffset + col_width;
                }
            }

            timeOffset += nameHeight;
            colOffset = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + colOffset, timeOffset, col_width, nameHeight, mSFAlignmentCenter);
                    colOffset = colOffset + col_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + colOffset, timeOffset, col_width, nameHeight, mSFAlignmentCenter);
                    colOffset = colOffset + col_width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + colOffset, timeOffset, col_width, nameHeight, mSFAlignmentCenter);
                    colOffset = colOffset + col_width;
                }
            }

            timeOffset += nameHeight;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset is advanced here, not colOffset, so each PrintLogDataItem call starts
                // at its own item's left edge.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, timeOffset, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset = leftOffset + col_width_setValue;
                else
                    leftOffset = leftOffset + col_width;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView View = new DV_MPC4HLO_20210913(controller);
            View.InitializeUI();
            return View;
        }

        /// <summary>
        /// 모니터용 Control Item을 생성한다.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three monitor labels match the registers 5, 6 and 7 that
            // UpdateUIForControllerItem writes into Value1Current to Value3Current.
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), string.Empty, Res2Str("hp"), string.Empty,
                Res2Str("op"), string.Empty, string.Empty, string.Empty, 3, false, false, false);
        }

        /// <summary>
        /// 모니터의 컨트롤러 아이템이 무응답인 경우 데이터를 초기화한다.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows the three pressure readings on the monitor item. The unit text and the scale both
        /// come from the same packet, so they always agree.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short itemValue;
            double multiplier = 1;
            string UnitStr = Util_MPC4HLO_20170412.GetPressureUnit(packet, out multiplier);

            // Registers are read as signed 16-bit values, so a raw word above 32767 shows as
            // negative before scaling.
            itemValue = CalAddress.mGetConverterAddrToInt16(packet, 5, 0);
            item.Value1Current = string.Format(Util_MPC4HLO_20170412.DoubleStringFormat(0, multiplier, UnitStr), itemValue * multiplier);

            itemValue = CalAddress.mGetConverterAddrToInt16(packet, 6, 0);
            item.Value2Current = string.Format(Util_MPC4HLO_20170412.DoubleStringFormat(0, multiplier, UnitStr), itemValue * multiplier);

            itemValue = CalAddress.mGetConverterAddrToInt16(packet, 7, 0);
            item.Value3Current = string.Format(Util_MPC4HLO_20170412.DoubleStringFormat(0, multiplier, UnitStr), itemValue * multiplier);

            // Running and warning come from the controller object, not from this packet, while
            // connected is set because a packet has just arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Panel drawing is handed to the shared floor-plan helper for this controller family.
            FPP_MPC4HLO_20170412.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
