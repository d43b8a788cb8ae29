/*
 * Serves one controller type whose single measurement item is a temperature, scaled by 0.1 and
 * paired with a setting value. One shared instance is created lazily. Warning handling decodes
 * fault bits from two 16-bit words of the received data. Trend handling adds up readings into the
 * controller's logging buffer and later turns them into a summary, then clears the buffer. The
 * Excel and print layouts give two columns to each item that has a setting value and one column to
 * any other item. They take temperatures from the controller's additional-data dictionary, which
 * InitAdditionalData and SetAdditionalData fill.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Polling and receive checks are not handled here: GetPollingDataCount returns -1,
    /// GetPollingData returns null and CheckRecvData returns false.
    /// </summary>
    internal class PT_PELBEVIAV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the fault list, in the order CheckWarningData decodes the fault bits.
        /// </summary>
        private enum KE_DIVERSE_FAULT
        {
            /// <summary>
            /// Each value is used as the dictionary key in CheckWarningData, so each one must stay
            /// distinct for the Add calls not to collide.
            /// </summary>
            DIVERSE_FAULT_CHW1, DIVERSE_FAULT_CHW1_SB, DIVERSE_FAULT_CHW2, DIVERSE_FAULT_SEU1, DIVERSE_FAULT_OVERTEMP,
            DIVERSE_FAULT_HPump_A_Trip, DIVERSE_FAULT_HPump_B_Trip, DIVERSE_FAULT_CPump_Trip, DIVERSE_FAULT_BOILER1, DIVERSE_FAULT_BOILER2,
        }

        //--------------------------------------------------------------------------------

        private static volatile PT_PELBEVIAV100 _instance = null;
        /// <summary>
        /// Lock object that guards the creation of the single instance in Instance().
        /// </summary>
        private static object syncRoot = new Object();

        //--------------------------------------------------------------------------------
        public static PT_PELBEVIAV100 Instance()
        {
            // Double-checked locking: the first test skips the lock once the instance exists, and
            // the volatile field makes the finished object visible to other threads.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second test is needed because another thread may have created the
                    // instance while this one waited for the lock.
                    if (_instance == null)
                        _instance = new PT_PELBEVIAV100();
                }
            }

            return _instance;
        }

        private PT_PELBEVIAV100()
        {
            _mi = new List<MeasurementItem>();

            // The one measurement item: with Address 999, TrendDataLogging computes recent-data
            // index 799 (999 − 200), and UseSettingValue makes every layout reserve a setting
            // column beside the measured column.
            _mi.Add(new MeasurementItem() { Address = 999, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 1001, UseSettingValue = true });
        }

        //--------------------------------------------------------------------------------
        #region 경고 및 상태 처리

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // This controller type produces no control text for any item.
            return string.Empty;
        }

        /// <summary>
        /// Fills items with the active faults and returns how many there are, or -1 when items is
        /// null; data must hold at least the two words that are read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first is what stops Add from throwing on a key left over from an earlier
            // call.
            items.Clear();

            // Each fault bit is tested separately, so a word with several fault bits set adds an
            // entry for each of them.
            UInt16 HiWord = CalAddress.mGetConverterAddrToUInt16(data, (ushort)0, (ushort)0);

            // Word 0 uses bits 0x0002, 0x0020, 0x0200 and 0x2000; for example, the value 0x0202
            // adds both the CTCH-01 and CTCH-02 entries and the method returns 2.
            if ((HiWord & 0x0002) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_CHW1, "CTCH-01 / FAULT");
            if ((HiWord & 0x0020) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_CHW1_SB, "CTCH-SB / FAULT");
            if ((HiWord & 0x0200) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_CHW2, "CTCH-02 / FAULT");
            if ((HiWord & 0x2000) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_SEU1, "SEU-01 / FAULT");

            // Word 1 holds the remaining faults, bits 0x0040 through 0x0800; bit 0x0200 here is a
            // separate fault from bit 0x0200 in word 0.
            HiWord = CalAddress.mGetConverterAddrToUInt16(data, (ushort)1, (ushort)0);

            if ((HiWord & 0x0040) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_OVERTEMP, Res2Str("over_temp"));

            if ((HiWord & 0x0080) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_HPump_A_Trip, Res2Str("hotwater_circulation_pumpa_trip"));

            if ((HiWord & 0x0100) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_HPump_B_Trip, Res2Str("hotwater_circulation_pumpb_trip"));

            if ((HiWord & 0x0200) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_CPump_Trip, Res2Str("convection_circulation_pump_trip"));

            if ((HiWord & 0x0400) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_BOILER1, Res2Str("boiler1_fault"));

            if ((HiWord & 0x0800) != 0)
                items.Add((int)KE_DIVERSE_FAULT.DIVERSE_FAULT_BOILER2, Res2Str("boiler2_fault"));

            // The count equals the number of set fault bits, because each bit maps to its own key.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running status comes from the connection state alone; the data bytes are not looked
            // at.
            return controller.IsConnected;
        }

        /// <summary>
        /// Must test the same bits as CheckWarningData; if the masks drift apart, the warning flag
        /// and the fault list will disagree.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            UInt16 HiWord_0 = CalAddress.mGetConverterAddrToUInt16(data, (ushort)0, (ushort)0);
            UInt16 HiWord_1 = CalAddress.mGetConverterAddrToUInt16(data, (ushort)1, (ushort)0);

            // Each word is ANDed with the OR of its fault bits, so any one set bit is enough to
            // report a warning.
            if ((HiWord_0 & (0x0002 | 0x0020 | 0x0200 | 0x2000)) != 0 ||
                (HiWord_1 & (0x0040 | 0x0080 | 0x0100 | 0x0200 | 0x0400 | 0x0800)) != 0)
                return true;
            else
                return false;
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region TrendData 관련 내용

        public void TrendDataLogging(Controller controller)
        {
            // log_index follows the item's position in _mi, so slot N of loggingDataForStatus
            // belongs to the Nth measurement item.
            int index = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // When the item is conditional, a sample is taken only if the recent-data word
                    // at UseAddress − 200 equals UseValue; index is still advanced so the later
                    // slots stay aligned with their items.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }
                index++;
            }
        }

        /// <summary>
        /// Takes its reading from the additional-data dictionary, not from recent_data_index; the
        /// value is the raw integer times multiply, so a raw 235 with multiply 0.1 gives 23.5.
        /// </summary>
        private void AccumTrend(Controller controller, int recent_data_index, double multiply, int log_index)
        {
            string addr;
            addr = "HanYoungPTemp2";

            double value = Convert.ToInt32(controller.additional_List[addr]) * multiply;

            // The first sample in an empty slot sets max, min and sum directly, so the comparisons
            // never run against the buffer's starting values.
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = value;
                controller.loggingDataForStatus[log_index].min = value;
                controller.loggingDataForStatus[log_index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[log_index].max) controller.loggingDataForStatus[log_index].max = value;
                if (value < controller.loggingDataForStatus[log_index].min) controller.loggingDataForStatus[log_index].min = value;

                controller.loggingDataForStatus[log_index].sum += value;
            }

            // count grows with every sample, so the summary can divide sum by count to get an
            // average.
            controller.loggingDataForStatus[log_index].count++;
        }

        /// <summary>
        /// Builds one summary record per measurement item from the buffered statistics; the setting
        /// value is the stored raw integer × 0.1, and 0 when the item has no setting.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems item = new TrendLogItems(controller);
            string addr;

            addr = "HanYoungSTemp1";
            int index = 0;

            foreach (MeasurementItem m in _mi)
            {
                StatTrendData
                    (
                        controller,
                        item,
                        m.Address,
                        index,
                        MultiplyToRoundNumber(m.Multiply),
                        m.UseSettingValue ? Convert.ToInt32(controller.additional_List[addr]) * 0.1 : 0,
                        m.UseSettingValue
                        );

                index++;
            }

            // The buffer is cleared and the start time reset only after every item has been
            // summarised, so the next period starts counting from zero.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// Writes this controller's block at column datum and moves datum past the columns it used,
        /// so the next controller's block begins right after it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);	//Base Layout
                ExcelPrintDataForDaily(ws, datum, log);	//값들 출력

                foreach (MeasurementItem item in _mi)
                {
                    // For example, one item with a setting value moves datum from 3 to 5; if an
                    // exception was thrown earlier, datum is left as it was and false is returned.
                    if (item.UseSettingValue) datum += 2; else datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The measured and setting entries share the item's address and differ only in the boolean
        /// flag passed to ExcelTrenditem.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems items = null;

            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                    items = new Common.ExcelDraw.ExcelTrenditems(m.Name,
                                                                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), m.Address, false),
                                                                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), m.Address, true));
                else
                    items = new Common.ExcelDraw.ExcelTrenditems(m.Name,
                                                                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), m.Address, false));
                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// Sheet rows: 4 is the controller title, 5 the item names, 6 the setting/measure labels,
        /// and rows 7 onward are the data records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string range = string.Empty;

            //Title
            int sum = 0;

            foreach (MeasurementItem item in _mi)
                sum += item.UseSettingValue ? 2 : 1;
            // sum becomes the offset of the last column, not a width: one item with a setting
            // gives 2 − 1 = 1, so with datum 3 the title spans columns 3 to 4.
            sum--;

            col = datum + sum;
            range = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            //항목
            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Items with a setting value merge two header cells, for example columns 3 to 4,
                // and other items use one cell.
                range = ExcelCellBase.GetAddress(5, col, 5, item.UseSettingValue ? col + 1 : col);
                ws.Cells[range].Merge = true;
                SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                if (item.UseSettingValue) col++;
                col++;
            }

            //Data구분
            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                // The setting label comes before the measure label, so with datum 3 column 3 reads
                // setting and column 4 reads measure.
                if (item.UseSettingValue)
                {
                    range = ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col).Width = 9;
                    col++;
                }

                range = ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col).Width = 9;
                col++;
            }

            //Data Boader
            col = datum + sum;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                ExcelBorderStyle.Thin);

            //Title Border
            col = datum + sum;
            range = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //항목1 헤더 색 
            col = datum;
            col += sum;
            range = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //항목별 구분선
            col = datum;
            range = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // col starts one column to the left of the block so that adding the item's width lands
            // on its last column, for example 2 + 2 = 4.
            col = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    col += 2;
                else
                    col += 1;

                range = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                // Items with a setting value get a dotted line on the left edge of that last
                // column, which separates setting from measure inside the item.
                if (item.UseSettingValue) ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            //데이터 구분선
            col = datum + sum;
            // Dotted lines go under records 1 to N−1 only, since the outer border drawn earlier
            // already closes the last row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Walks the items left to right in the same column order as the layout, and does nothing
        /// if either the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2; else datum += 1;
            }
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region Print 관련 데이터 행목록, 시스템설정 출력 등

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when items is null; otherwise the list holds the item names in _mi order,
            // the same order used by GetTrendDataItemAddress.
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
            // Any index at or past the end of the list gives 0xffff; index 0 gives 999.
            if (_mi.Count <= index)
                return 0xffff;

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
        /// Each item with a setting value takes 100 units (two 50-unit columns) and any other item
        /// takes 50, so the current single item gives 100.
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
        /// Draws the controller name, then the item names, then the setting/measure labels, each as
        /// a band of fixed height starting at y = 70, and then the log values under them.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int curX = 0;
            int curY = 70;

            int totalWidth = GetPrintPageWidth();
            int colWidth = 50;
            int colWidth2 = colWidth * 2;
            int titleHeight = 20;
            int controlgroupNameHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curY, totalWidth, controlgroupNameHeight, mSFAlignmentCenter);
            curY += controlgroupNameHeight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + curX, curY, colWidth2, titleHeight, mSFAlignmentCenter);
                    curX += colWidth2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + curX, curY, colWidth, titleHeight, mSFAlignmentCenter);
                    curX += colWidth;
                }
            }
            curY += titleHeight;

            curX = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + curX, curY, colWidth, titleHeight, mSFAlignmentCenter);
                    curX += colWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + curX, curY, colWidth, titleHeight, mSFAlignmentCenter);
                    curX += colWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + curX, curY, colWidth, titleHeight, mSFAlignmentCenter);
                    curX += colWidth;
                }
            }
            curY += titleHeight;

            // curY now points at the first data row, 70 + 30 + 20 + 20 = 140.
            int yBeforeDiagonalLineDraw = curY;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset is moved on after each item so that the next item's values are
                // printed in its own column band.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, curY, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += colWidth2;
                else
                    leftOffset += colWidth;
            }
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region UI 처리
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a view that is
            // ready to use.
            BaseDetailView view = new DV_PELBEVIAV100(controller);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the placeholder "-℃" until UpdateUIForControllerItem writes the first
            // reading.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Raw temperatures above 7000 are shown as "---.-"; otherwise the raw value is scaled by
        /// 0.1, so 235 becomes "23.5℃" and 7000 becomes "700.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            if (Convert.ToInt32(controller.additional_List["HanYoungPTemp2"]) > 7000)
                item.Value1Current = "---.-";
            else
                item.Value1Current = String.Format("{0:F1}℃", Convert.ToInt32(controller.additional_List["HanYoungPTemp2"]) * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet reached this update, so the item is marked as connected;
            // NoReplyForControllerItem handles the case where no packet arrives.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared processor without any handling specific
            // to this type.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run/stop commands have no effect for this controller type.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// Setting the clock has no effect for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
        //--------------------------------------------------------------------------------
        #region 추가 데이터 처리

        public override void InitAdditionalData(Controller controller)
        {
            // Both keys start at 0, so the later indexer reads in AccumTrend and
            // UpdateUIForControllerItem find the key already there.
            UpdateDictionaryValue(controller.additional_List, "HanYoungPTemp2", 0);
            UpdateDictionaryValue(controller.additional_List, "HanYoungSTemp2", 0);
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only the two temperature keys are converted to int; any other key is stored exactly
            // as passed in.
            object temp = data;

            switch (key)
            {
                case "HanYoungPTemp2":
                    temp = Convert.ToInt32(data);
                    break;

                case "HanYoungSTemp2":
                    temp = Convert.ToInt32(data);
                    break;
            }

            // Replaces the value for an existing key and adds a missing one, so calling this again
            // with the same key never throws.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = temp;

            else
                controller.additional_List.Add(key, temp);
        }

        /// <summary>
        /// Returns the stored integer as text for the two temperature keys, and an empty string for
        /// a missing key or any other key.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];

                switch (key)
                {
                    case "HanYoungPTemp2":
                        return Convert.ToInt32(obj).ToString();

                    case "HanYoungSTemp2":
                        return Convert.ToInt32(obj).ToString();
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
