/*
 * Handles a differential-pressure sensor as a lazily created singleton, reading the raw value in
 * register 0 and scaling it by the controller's "Multiply" setting. It compares the scaled value
 * with optional low and high thresholds kept in controller.additional_List, and shows it in the
 * running view, Excel daily sheets and printed pages. InitAdditionalData seeds the settings,
 * SetAdditionalData overwrites them and the warning, trend and display methods read them, so those
 * keys must exist before the readers run. TrendDataLogging adds samples to loggingDataForStatus[0]
 * until SummaryTrendData collapses them into one rounded entry and clears the buffer. Polling,
 * packet checking and control are stubs.
 */
#region USING

using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

#endregion USING

namespace XProtocol.ProcessProtocol
{
    public class PT_DPSensorSDPFV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that sees a non-null reference outside the lock sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_DPSensorSDPFV100 _instance = null;
        private static object syncRoot = new object();

        #region ProcessProtocolData Interface 작업
        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the object exists, and
        /// the inner test inside the lock stops two threads that both passed the outer test from
        /// each constructing one.
        /// </summary>
        public static PT_DPSensorSDPFV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_DPSensorSDPFV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Only address 0 with item name "LowDP" or "HighDP" yields text, and any other address or
        /// name returns an empty string. Example: "LowDP", value 12.5 and unit "mmAq" give the
        /// low_dp and changed texts followed by " : 12.5mmAq".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            ushort a = address;

            switch (a)
            {
                case 0:
                    if (itemName == "LowDP")
                    {
                        str = string.Format("{0} {1} : {2}{3}", Res2Str("low_dp"), Res2Str("changed"), value, itemUnit);
                    }
                    else if (itemName == "HighDP")
                    {
                        str = string.Format("{0} {1} : {2}{3}", Res2Str("high_dp"), Res2Str("changed"), value, itemUnit);
                    }
                    break;
                default:
                    break;
            }

            return str;
        }

        /// <summary>
        /// Refills items with the active alarms and returns how many there are, or -1 when items is
        /// null. Key 0 is the low alarm and key 1 the high alarm, and both can be present if the
        /// thresholds overlap. Comparisons are inclusive on the scaled reading. Example: raw 120
        /// with Multiply 0.1 is 12.0, and an enabled LowDP of 15 gives 12.0 &lt;= 15, so key 0 is
        /// added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            double multiply = Convert.ToDouble(controller.additional_List["Multiply"]);
            // need first holds an enable flag, then is reused for the threshold; any flag above
            // zero turns the check on.
            double need = Convert.ToDouble(controller.additional_List["IsUsedLowDP"]);
            if (need > 0.0)
            {
                need = Convert.ToDouble(controller.additional_List["LowDP"]);
                if (controller.recent_data[0] * multiply <= need) items.Add(0, Res2Str("low_dp_alarm"));
            }

            need = Convert.ToDouble(controller.additional_List["IsUsedHighDP"]);
            if (need > 0.0)
            {
                need = Convert.ToDouble(controller.additional_List["HighDP"]);
                if (controller.recent_data[0] * multiply >= need) items.Add(1, Res2Str("high_dp_alarm"));
            }

            return items.Count();
        }

        /// <summary>
        /// Reports running for every call without looking at data.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Applies the same inclusive low/high rule as CheckWarningData but only answers yes or no.
        /// All five settings are read even when both checks are off, so every key must be present.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            #region 경고상태
            double multiply = Convert.ToDouble(controller.additional_List["Multiply"]);
            double lowUse = Convert.ToDouble(controller.additional_List["IsUsedLowDP"]);
            double highUse = Convert.ToDouble(controller.additional_List["IsUsedHighDP"]);
            double low = Convert.ToDouble(controller.additional_List["LowDP"]);
            double high = Convert.ToDouble(controller.additional_List["HighDP"]);
            if ((controller.recent_data[0] * multiply <= low && lowUse > 0.0) || (controller.recent_data[0] * multiply >= high && highUse > 0.0)) return true;
            #endregion 경고상태

            return false;
        }

        /// <summary>
        /// Adds one scaled sample to buffer slot 0. When count is 0 (first sample after a clear)
        /// the sample seeds max, min and sum; later samples widen the range and add to sum.
        /// Example: samples 10.0, 12.0 and 11.0 leave max 12, min 10, sum 33 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            #region 트랜드 데이터
            double trendData;
            double multiply = Convert.ToDouble(controller.additional_List["Multiply"]);
            int decimalSpot = multiply.ToString().Replace(".", "").Length - 1;
            trendData = (double)controller.recent_data[0] * multiply;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = trendData;
                controller.loggingDataForStatus[0].min = trendData;
                controller.loggingDataForStatus[0].sum = trendData;
            }
            else
            {
                if (trendData > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = trendData;
                if (trendData < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = trendData;
                controller.loggingDataForStatus[0].sum += trendData;
            }

            controller.loggingDataForStatus[0].count += 1;
            #endregion 트랜드 데이터
        }

        /// <summary>
        /// Turns the buffered period into one trend entry for address 0: maximum, average and
        /// minimum, each rounded to the decimals of Multiply. With no samples the returned object
        /// has no entry. The buffer is cleared and first_data_logging_time restarted in both cases,
        /// so the next period starts empty.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            #region for Trend Log
            double sum = 0.0;
            double avg = 0.0;
            double min = 0.0;
            double multiply = Convert.ToDouble(controller.additional_List["Multiply"]);
            // Decimal places come from the digits of Multiply with the point removed, minus one:
            // 0.1 gives "01" and 1 place, 0.01 gives "001" and 2.
            int decimalSpot = multiply.ToString().Replace(".", "").Length - 1;
            TrendLogItems trendLog = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Here sum carries the buffered maximum, which AddTrendItem receives as its first
                // value.
                sum = controller.loggingDataForStatus[0].max;
                sum = Math.Round(sum, decimalSpot);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, decimalSpot);
                // Example: sum 33 over count 3 gives 11.0, rounded to 11.0 with one place.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, decimalSpot);
                trendLog.AddTrendItem(0, sum, avg, min, 0.0, false);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLog;
            #endregion for Trend Log
        }
        #endregion ProcessProtocolData Interface 작업

        #region Excel 작업
        /// <summary>
        /// Writes one controller's block at position datum, layout before values, then advances
        /// datum by one so the next controller lands beside it. Any exception returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForTHSensorDaily(worksheet, datum, controller.Name);

                #region 자료 출력하기
                ExcelPrintDataForTHSensorDaily(worksheet, datum, log);
                #endregion 자료 출력하기

                datum += 1;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Declares one Excel trend series labelled with the dp text and bound to address 0x0000,
        /// the only address GetTrendDataItemAddress maps.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trends = new ExcelTrendGroup(controller.Name,
                                                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("dp"), 0x0000)
                                                        );
            return trends;
        }

        #region private methods
        /// <summary>
        /// Lays out the column datum: a merged name cell in row 4, a merged dp label over rows 5 to
        /// 6, and a thin frame down to row 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT. Does nothing
        /// when the worksheet is null.
        /// </summary>
        private void ExcelBaseLayoutForTHSensorDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row;
            string address;

            row = datum;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            row = datum;
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            (ws.Cells[address]).Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("dp"));
            ws.Column((row + 1)).Width = 6.63;

            row = datum;
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                            ExcelBorderStyle.Thin
                            );

            row = datum;
            address = ExcelCellBase.GetAddress(5, datum,
                                6,
                                row);
            (ws.Cells[address]).Style.Border.Top.Style = ExcelBorderStyle.Thin;
            (ws.Cells[address]).Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(5, datum,
                               149,
                               datum);
            (ws.Cells[address]).Style.Border.Right.Style = ExcelBorderStyle.Thin;

            char startingPoint = Convert.ToChar(datum);
            // Dotted bottom borders go under one fewer row than there are records, starting at row
            // 7, so the last record row keeps the outer frame's border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum,
                                i + 7,
                                startingPoint);
                (ws.Cells[address]).Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes the avg of each set record of address 0 into row 7 + i of column datum at font
        /// size 8, and leaves unset records blank. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries. A null worksheet, a null dictionary or a
        /// missing key writes nothing.
        /// </summary>
        private void ExcelPrintDataForTHSensorDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address;

            row = datum;
            if (logValues.ContainsKey(0))
            {
                LogValue[] lgv = null;
                if (logValues.TryGetValue(0, out lgv))
                {
                    if (lgv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lgv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lgv[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion private methods

        #endregion Excel 작업

        #region HFC Chiller Block 전용 WPF 이벤트 직접 처리 메소드들 <= CE-FMC F2100 장치와 실제로 통신하는 인터페이스 장치가 직접 delegation 처리해서 채워야 되는 부분
        /// <summary>
        /// Refills items with the single trend name and returns 1, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            
            items.Add(Res2Str("dp"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index to a register address: index 0 gives 0, and every other index gives
        /// 65535, used here as no address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort result = 65535;

            if (index == 0) result = 0;

            return result;
        }

        /// <summary>
        /// Builds no polling requests here; GetPollingData returns null and CheckRecvData rejects
        /// every packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            return false;
        }
        #endregion HFC Chiller Block 전용 WPF 이벤트 직접 처리 메소드들

        #region print 하기..
        /// <summary>
        /// Cell width in print units, used by PrintLogData for every box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 50;
        }

        /// <summary>
        /// Draws one printed column: the controller name, two header rows, then one 20-unit box per
        /// record, filled with avg when set and left empty otherwise. The final page draws
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE records. If address 0 is absent, empty boxes
        /// fill the column. If the key maps to a null array, no boxes are drawn.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            #region 변수
            int top = 70;
            int width = GetPrintPageWidth();
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT) recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to a zero-based page offset. Pages 0 and 1 both map to the
            // first block of records.
            if (PageNo != 0) PageNo -= 1;
            #endregion

            #region 제목
            //제품명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            #endregion

            #region 내용
            int ContentTop = top;
            #region 차압
            if (logValues.ContainsKey(0))
            {
                LogValue[] lgVal = null;
                if (logValues.TryGetValue((ushort)0, out lgVal))
                {
                    if (lgVal != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Example: on page 2 the first record read is index
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, because the offset is 1 times
                            // the per-page count.
                            if (lgVal[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lgVal[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    top += 20;
                }
            }
            #endregion
            #endregion
        }
        #endregion print 하기

        #region Detail View
        /// <summary>
        /// Builds a new detail view on each call and initializes its UI before handing it back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_DPSensorSDPFV100(controller);
            view.InitializeUI();
            return view;
        }
        #endregion Detail View

        #region Running View
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the dp label and "-" as the current value until the first packet updates
            // it.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("dp"), "-", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes a signed 16-bit reading with packet[3] as the high byte and packet[4] as the low
        /// byte. The bytes are swapped into val because BitConverter reads in machine order,
        /// little-endian on common platforms. Example: 0x00 0x78 gives 120, times 0.1 shows
        /// "12.0mmAq". 0xFF 0x9C gives -100 and shows "-10.0mmAq".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] val = new byte[2];
            short ivalue;
            string unit = (string)(controller.additional_List)["Unit"];
            double multiply = Convert.ToDouble((controller.additional_List)["Multiply"]);

            val[0] = packet[4];
            val[1] = packet[3];
            ivalue = BitConverter.ToInt16(val, 0);
            // Precision uses the same digit count rule as SummaryTrendData, so Multiply 0.1
            // formats with F1.
            item.Value1Current = string.Format("{0:F" + (multiply.ToString().Replace(".", "").Length - 1).ToString() + "}{1}", ivalue * multiply, unit);
            // Running is forced true, while warning and connection state are copied from the
            // controller.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = controller.IsConnected;
        }
        #endregion Running View

        #region Floor Plan Panel View
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is delegated to the matching panel singleton with the same
            // packet.
            FPP_DPSensorSDPFV100.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion Floor Plan Panel View

        #region for Additional Data
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "Unit", "mmAq");
            UpdateDictionaryValue(controller.additional_List, "Multiply", 0.1);
            UpdateDictionaryValue(controller.additional_List, "IsUsedLowDP", 0);
            UpdateDictionaryValue(controller.additional_List, "IsUsedHighDP", 0);
            UpdateDictionaryValue(controller.additional_List, "LowDP", 0);
            UpdateDictionaryValue(controller.additional_List, "HighDP", 0);
        }

        public override void SetAdditionalData(Controller controller, String key, object data)
        {
            object objdata = null;
            switch (key)
            {
                case "Unit":
                    objdata = data;
                    break;

                case "Multiply":
                case "IsUsedLowDP":
                case "IsUsedHighDP":
                case "LowDP":
                case "HighDP":
                    objdata = Convert.ToDouble(data);
                    break;

                default:
                    break;
            }
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = objdata;
            else controller.additional_List.Add(key, objdata);
        }

        /// <summary>
        /// Returns the setting as text: Unit is cast back to a string, and numeric keys go through
        /// double formatting. A missing or unknown key gives an empty string.
        /// </summary>
        public override String GetAdditionalData(Controller controller, String key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object objdata = controller.additional_List[key];
                switch (key)
                {
                    case "Unit":
                        return (String)objdata;

                    case "Multiply":
                    case "IsUsedLowDP":
                    case "IsUsedHighDP":
                    case "LowDP":
                    case "HighDP":
                        return Convert.ToDouble(objdata).ToString();

                    default:
                        break;
                }
            }
            return string.Empty;
        }
        #endregion

        #region Control
        /// <summary>
        /// Sends no run or stop command; the method body is empty.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion Control
    }
}
