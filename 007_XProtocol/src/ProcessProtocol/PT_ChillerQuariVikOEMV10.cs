/*
 * Connects one chiller controller's register block to the application's monitoring, trend logging,
 * daily Excel report, printout, floor-plan display and run control. A single lazily created
 * instance holds one measurement list (temperature at register 232 with its setpoint at 201) and
 * one alarm word (register 231). Every output method walks these lists in order, so columns, print
 * cells and trend slots stay aligned with each other. Methods that index controller.recent_data
 * subtract 200, so that buffer starts at register 200. TrendDataLogging accumulates samples, and
 * SummaryTrendData turns them into statistics and then clears the controller's logging buffer, so
 * a summary must follow logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Util;
using Common.ExcelDraw;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    class PT_ChillerQuariVikOEMV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared by all callers through Instance; volatile makes a fully constructed object
        /// visible to other threads once the reference is set.
        /// </summary>
        private static volatile PT_ChillerQuariVikOEMV10 _instance = null;
        private static Object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_ChillerQuariVikOEMV10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ChillerQuariVikOEMV10();
                }
            }
            return _instance;
        }

        private PT_ChillerQuariVikOEMV10()
            : base()
        {
            _mi = new List<MeasurementItem>();
            // The raw register holds tenths of a degree, so Multiply 0.1 turns 253 into 25.3.
            // UseSettingValue adds a setpoint column, read from register 201, to every report and
            // printout.
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 201, UseSettingValue = true });

            _alarm_items = new List<AlarmItems>();
            // Each entry ties one bit of register 231 to a result key and a name. Here the keys
            // and bits are both 0 to 5.
            AlarmItems items = new AlarmItems(231);
            items.AddItem(0, 0, Res2Str("pump1_eocr"));
            items.AddItem(1, 1, Res2Str("pump2_eocr"));
            items.AddItem(2, 2, Res2Str("level"));
            items.AddItem(3, 3, Res2Str("low_temper"));
            items.AddItem(4, 4, Res2Str("inverter"));
            items.AddItem(5, 5, Res2Str("temper_sensor"));
            _alarm_items.Add(items);
        }

        //FPP가 Warning 상태인지 확인. items는 Warning 항목. 
        //return 값 : 에러 갯수, -1 : failed
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return (-1);

            // The dictionary is cleared so that it reflects only this packet. Dictionary.Add
            // throws if two alarm entries ever share a key.
            items.Clear();
            int v = 0;

            foreach (AlarmItems vt in _alarm_items)
            {
                v = CalAddress.mGetConverterAddrToUInt16(data, (int)(vt.Address));
                foreach (AlarmItem vi in vt.Items.Values)
                {
                    // For example, v = 0x0009 sets bits 0 and 3, which adds pump1_eocr and
                    // low_temper and returns 2.
                    if (((v >> vi.BitIndex) & 0x01 ) > 0) items.Add(vi.Index, vi.ItemName);
                }
            }

            return items.Count();
        }

        //FPP가 구동중인지 확인.
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int v = CalAddress.mGetConverterAddrToUInt16(data, 230);
            // Only bit 0 of register 230 means running; the other bits are ignored.
            return ((v & 0x0001) > 0); 
        }

        //FPP가 경고 상태인지 확인.
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int v = CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Any nonzero bit counts, including bits 6 to 15 that have no alarm entry, so this can
            // be true while CheckWarningData reports 0 items.
            return (v > 0);
        }

        //Trend Log를 기록
        public void TrendDataLogging(Common.Controller controller)
        {
            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // With CheckUsing, a sample is kept only while the register at UseAddress equals
                // UseValue. Otherwise every call accumulates. index still advances for skipped
                // items, so trend slots keep matching positions in _mi.
                if (mi.CheckUsing)
                {
                    // Subtracting 200 maps a register to its offset in recent_data, for example
                    // 232 to 32.
                    if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
                    {
                        AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                }
                index++;
            }
        }

        //Trend를 이용해서 평균값, 최대값, 최솟값... 등을 계산해 TrendLogItems 형식의 값을 전달
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems logItem = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // The setpoint is read from recent_data at offset 1 (register 201) and scaled by a
                // fixed 0.1, so raw 150 becomes 15.0. Unlike TrendDataLogging, this call passes
                // the absolute address.
                StatTrendData(controller, logItem, mi.Address, index, MultiplyToRoundNumber(mi.Multiply)
                    , (mi.UseSettingValue ? (double)controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0)
                    , mi.UseSettingValue);
                index++;
            }

            // Clearing the buffer and resetting the start time opens a new logging period, so a
            // second call before new logging sees an emptied buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }

        //일간 보고서 Excel을 제작
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            // An exception from either drawing step returns false before datum changes, so the
            // caller's column cursor does not move past partly written columns.
            try
            {
                //Base Layout
                ExcelBaseLayout(ws, datum, controller.Name);
                //Data 타입별 추가 Layout
                ExcelPrintData(ws, datum, log);

                int j = 0;
                foreach (MeasurementItem mi in _mi)
                {
                    // Each measurement takes one column, plus one more for its setpoint. For this
                    // item list datum advances by 2.
                    if (mi.UseSettingValue) j = j + 2; else j = j + 1;
                }
                datum = datum + j;
            }
            catch
            {
                return (false);
            }
            return (true);
        }

        //Excel 출력을 위한 Template 작성
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup template = new ExcelTrendGroup();
            template.GroupTitle = controller.Name;
            ExcelTrenditems mm = null;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // Both columns read the same register address; the boolean marks the setpoint
                    // column.
                    mm = new ExcelTrenditems(mi.Name
                        , new[] {
                                new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                                new ExcelTrenditem(Res2Str("setting"), mi.Address, true),
                            });
                }
                else
                {
                    mm = new ExcelTrenditems(mi.Name
                        , new[] {
                                new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                            });
                }
                template.list.Add(mm);
            }
            return template;
        }

        //Print Base Layout(Excel)
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int index = 0;
            string address = string.Empty;
            int n = 0;

            foreach (MeasurementItem mi in _mi)
            {
                n = n + (mi.UseSettingValue ? 2 : 1);
            }
            // n is the total column count minus one, so datum + n is the last column. With the
            // single setpoint item, n = 1.
            n = n - 1;

            //Controller Name Cell
            index = datum + n;
            // GetAddress takes (fromRow, fromColumn, toRow, toColumn). Row 4 is merged across all
            // of this controller's columns to hold its name.
            address = ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Data Name Cell
            index = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // The prefix ++index widens the merge to two columns for a setpoint item, and the
                // index++ below then moves past both. With datum 3, row 5 columns 3–4 merge and
                // index ends at 5.
                address = ExcelCellBase.GetAddress(5, index, 5, mi.UseSettingValue ? ++index : index);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                index++;
            }

            //Data Header Cell
            index = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // In each pair the setting header comes before the measure header, and every
                // column is set to width 9.
                if (mi.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, index);
                    SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous
                        , ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(index).Width = 9;
                    index++;
                }
                address = ExcelCellBase.GetAddress(6, index);
                SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous
                    , ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(index).Width = 9;
                index++;
            }

            //Border
            index = datum + n;
            // A thin frame encloses rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over the
            // controller's columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, index)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index)
                , ExcelBorderStyle.Thin);

            address = ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6, index);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum makes index land on each item's last column after
            // adding its width. With datum 3, index becomes 4: its right edge gets a thin line,
            // and its left edge is dotted to split setting from measure.
            index = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) index = index + 2; else index = index + 1;
                address = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue) ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            index = datum + n;
            // Each data row from row 7 gets a dotted bottom line. The loop stops one row early,
            // leaving the last row's bottom to the thin frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, index);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        //Print Log Value(Excel)
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                // datum is a local copy here and advances by the same widths as the layout, so
                // values fall under their headers.
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue) datum = datum + 2; else datum = datum + 1;
            }
        }

        //Trend에 기록할 목록 리턴
        //return Measurement의 갯수, -1 : failed
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return (-1);

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }
            return items.Count();
        }

        //Trend에 기록할 Item의 Address 리턴
        //return Address, 65535  : failed
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index at or past the item count returns the 65535 sentinel instead of throwing.
            if (_mi.Count <= index) return (65535);
            return (_mi[index].Address);
        }

        //Controller에 명령시, Packet에 대한 문자열을 리턴
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string msg = string.Empty;
            // Builds the change-log text for a write to a setting register. An address not listed
            // returns an empty string.
            switch (address)
            {
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 210:
                case 226:
                case 227:
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                case 212:                                
                case 213:
                case 225:
                    // For these registers a value of zero means the function is switched off, so
                    // "unused" is shown instead of a number.
                    if (value == 0d)
                        msg = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                case 229:
                    // Values at or below 1.9 show as unused; for example 1.9 gives "unused" and
                    // 2.0 gives "2.0" plus the unit.
                    if (value <= 1.9)
                        msg = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:
                    // Register 211 is a mode choice: 0 shows the warmingup label, and any other
                    // value shows freeze.
                    msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("warmingup") : Res2Str("freeze"));
                    break;
            }
            return msg;
        }

        //서비스 레벨의 컨트롤러에서 폴링 할 데이타가 있으면 리턴
        //return : 폴링 데이타 갯수, -1 : total polling completed
        public int GetPollingDataCount()
        {
            // -1 reports no priority polling, which fits GetPollingData returning null and
            // CheckRecvData returning false.
            return -1;
        }

        //GetPollingDataCount()의 갯수 만큼 우선 폴링하고 그 다음 일반 폴링한다.
        //return : header를 제거한 data만 리턴
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        //CONVERTER_PACKET_HEADER_SIZE를 제외한 데이타가 넘어옴
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        //Print Page Width
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // A setpoint item needs two 50-unit columns and a plain item one. These are the
                // same widths PrintLogData draws, so the name header spans exactly the item cells.
                if (mi.UseSettingValue) width = width + 100; else width = width + 50;
            }
            return width;
        }

        //Controller에 해당하는 Logging Data를 출력 가능
        public void PrintLogData(Graphics g, Common.Controller controller
            , Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int width = 0;
            // Rows are stacked from top = 70: the controller name (30 high), the item names (20),
            // the setting/measure labels (20), then the values.
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            int defaultItemWidth = 50;
            int defaultTimeWidth = defaultItemWidth * 2;
            int defaultMargin = 20;
            int defaultHeaderSize = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, defaultHeaderSize, mSFAlignmentCenter);
            top = top + defaultHeaderSize;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // defaultTimeWidth equals two item columns, so a setpoint item's name spans
                    // its setting and measure cells.
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + width, top, defaultTimeWidth, defaultMargin, mSFAlignmentCenter);
                    width = width + defaultTimeWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + width, top, defaultItemWidth, defaultMargin, mSFAlignmentCenter);
                    width = width + defaultItemWidth;
                }
            }
            top = top + defaultMargin;

            width = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + width, top, defaultItemWidth, defaultMargin, mSFAlignmentCenter);
                    width = width + defaultItemWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, top, defaultItemWidth, defaultMargin, mSFAlignmentCenter);
                    width = width + defaultItemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, top, defaultItemWidth, defaultMargin, mSFAlignmentCenter);
                    width = width + defaultItemWidth;
                }
            }
            top = top + defaultMargin;

            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, top, mi.UseSettingValue, PageNo);
                // leftOffset is a value parameter, so moving it here shifts only this method's
                // copy as each item's values are printed.
                if (mi.UseSettingValue) leftOffset = leftOffset + defaultTimeWidth; else leftOffset = leftOffset + defaultItemWidth;
            }
        }

        //컨트롤러의 Display할 수 있는 컨트롤 리턴
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView dv = new DV_ChillerQuariVikOEMV10(controller);
            dv.InitializeUI();
            return (dv);
        }

        //컨트롤러의 Floor Plan Panel에서 Display할 수 있는 컨트롤 리턴
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Gives the floor-plan item a single value slot labelled temperature in ℃;
            // UpdateUIForControllerItem fills it.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID
                , controller.Name, Res2Str("temper"), "℃", "", "", "", "", "", "", 1, false, false, false);
            return item;
        }

        //컨트롤러가 응답이 없을 때 UI 처리
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        //컨트롤러 UI 업데이트
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Read as signed so below-zero temperatures display correctly: raw 0xFFCC is -52 and
            // shows as "-5.2℃".
            short value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            // Run and warning flags come from the controller's stored state, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //부모 Panel의 UI 업데이트
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes to register 230, the register whose bit 0 CheckControllerIsRunning reads as
            // running.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 230, 1, bRun
                , "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
