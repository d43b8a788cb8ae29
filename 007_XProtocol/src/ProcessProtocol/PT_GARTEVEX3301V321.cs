using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301V321 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Named numbers the handler uses: plain values and indexes, print row heights and report
        /// font sizes.
        /// </summary>
        private static class CommonDefinitionInfo
        {
            public const int VALUE_0 = 0, VALUE_1 = 1, VALUE_4 = 4, VALUE_0_INDEX = 0;
            public const double VALUE_0_DOUBLE = 0.0;
            public const int FONT_HEIGHT_20 = 20, FONT_HEIGHT_30 = 30;
            public const float EXCEL_TEXT_SIZE_8 = 8f, EXCEL_TEXT_SIZE_9 = 9f, EXCEL_TEXT_SIZE_10 = 10f;
        }

        private static volatile PT_GARTEVEX3301V321 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// [static method] Instance
        /// </summary>
        /// <returns> PT_GARTEVEX3301V321 instance </returns>
        public static PT_GARTEVEX3301V321 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301V321();
                }
            }
            return _instance;
        }

        /// <summary>
        /// [implement method] GetControllingString
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <param name="itemName"> item name </param>
        /// <param name="itemUnit"> item unit </param>
        /// <param name="address"> address </param>
        /// <param name="value"> value </param>
        /// <returns> controlling string </returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strCtl = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 203:
                case 204:
                    strCtl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 202:
                case 210:
                    if (value == 0)
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strCtl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:
                case 206:
                    if (value > 0.4)
                        strCtl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 207:
                    if (value > 1.9)
                        strCtl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 208:
                    if (value == 0)
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else strCtl = "unknown";
                    break;

                case 209:
                    if (value == 0)
                        strCtl = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        strCtl = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    else strCtl = "unknown";
                    break;

                case 211:
                    if (value == CommonDefinitionInfo.VALUE_0)
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == CommonDefinitionInfo.VALUE_1)
                        strCtl = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else strCtl = "unknown";
                    break;

                case 212:
                    if (value == CommonDefinitionInfo.VALUE_0)
                        strCtl = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        strCtl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strCtl;
        }

        /// <summary>
        /// [implement method] CheckWarningData
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <param name="data"> data </param>
        /// <param name="items"> warning items </param>
        /// <returns> error count </returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            int position = CalAddress.mGetConverterAddressPos(216);

            if ((data[position + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));
            if ((data[position + 1] & 0x10) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[position + 1] & 0x20) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[position + 1] & 0x40) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[position + 1] & 0x80) > 0)
                items.Add(4, Res2Str("fan_alarm"));
            if ((data[position] & 0x10) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            return items.Count();
        }

        /// <summary>
        /// [implement method] CheckControllerIsRunning
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <param name="data"> receive data </param>
        /// <returns> is running </returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int position = CalAddress.mGetConverterAddressPos(215);

            return (data[position + 1] & 0x01) > 0;
        }

        /// <summary>
        /// [implement method] CheckControllerIsWarning
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <param name="data"> receive data </param>
        /// <returns> is warning </returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int position = CalAddress.mGetConverterAddressPos(216);

            return (data[position] > 0) || (data[position + 1] > 0);
        }

        /// <summary>
        /// [override method] TrendDataLogging
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[17] * 0.1;

            if (controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].count == CommonDefinitionInfo.VALUE_0)
            {
                controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].max = value;
                controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].min = value;
                controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].max)
                    controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].max = value;
                if (value < controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].min)
                    controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].min = value;
                controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].sum += value;
            }

            controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].count++;
        }

        /// <summary>
        /// [override method] SummaryTrendData
        /// </summary>
        /// <returns> TrendLogItems </returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = CommonDefinitionInfo.VALUE_0_DOUBLE;
            double min = CommonDefinitionInfo.VALUE_0_DOUBLE;
            double avg = CommonDefinitionInfo.VALUE_0_DOUBLE;
            TrendLogItems tItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].count > CommonDefinitionInfo.VALUE_0)
            {
                max = controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].sum / controller.loggingDataForStatus[CommonDefinitionInfo.VALUE_0_INDEX].count;
                avg = Math.Round(avg, 1);
                tItems.AddTrendItem((ushort)217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tItems;
        }

        /// <summary>
        /// [implement method] ExcelPrintData
        /// </summary>
        /// <param name="worksheet"> ex excel worksheet </param>
        /// <param name="datum"> current row </param>
        /// <param name="controller"> controller </param>
        /// <param name="log"> log </param>
        /// <returns> result </returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        #region ExcelExport
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup
                (
                    controller.Name,
                    new ExcelTrenditems[]
                    {
                        new ExcelTrenditems
                        (
                            Res2Str("temper"),
                            new ExcelTrenditem[]
                            {
                                new ExcelTrenditem(Res2Str("setting"), (ushort)217, true),
                                new ExcelTrenditem(Res2Str("measure"), (ushort)217, false)
                            }
                        )
                    }
                );

            return trendGroup;
        }
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int _datum = CommonDefinitionInfo.VALUE_0;
            string rng = string.Empty;

            // [Merge]
            _datum = datum + CommonDefinitionInfo.VALUE_1;
            rng = ExcelCellBase.GetAddress(4, datum, 4, _datum);
            ws.Cells[rng].Merge = true;

            // [ConverterName]
            SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            _datum = datum;
            _datum++;
            rng = ExcelCellBase.GetAddress(5, datum, 5, _datum);
            ws.Cells[rng].Merge = true;
            SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            _datum = datum;
            // [Name - Setting]
            rng = ExcelCellBase.GetAddress(6, _datum);
            SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(_datum + 1).Width = 6.63;
            // [Name - Measure]
            rng = ExcelCellBase.GetAddress(6, _datum += 1);
            SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(_datum + 1).Width = 6.63;

            _datum = datum + 1;
            // [Border 1]
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, _datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, _datum), ExcelBorderStyle.Thin);

            _datum = datum + CommonDefinitionInfo.VALUE_1;
            // [Border 2]
            rng = ExcelCellBase.GetAddress(5, datum, 5, _datum);
            ws.Cells[rng].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            _datum = datum;
            _datum++;
            rng = ExcelCellBase.GetAddress(6, datum, 6, _datum);
            ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            rng = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[rng].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            char colNumMax = Convert.ToChar(datum + 1);

            for (int clearBorder = 0; clearBorder < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; clearBorder++)
            {
                rng = ExcelCellBase.GetAddress(clearBorder + 7, datum, clearBorder + 7, colNumMax);
                ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int tempDatum = CommonDefinitionInfo.VALUE_0;
            string rng = string.Empty;

            tempDatum = datum;
            tempDatum++;
            
            if (logValues.ContainsKey((ushort)217))
            {
                LogValue[] logVal = null;
                if (logValues.TryGetValue((ushort)217, out logVal))
                {
                    if (logVal != null)
                    {
                        for (int times = 0; times < DAILY_REPORT_TOTAL_RECORD_COUNT; times++)
                        {
                            if (logVal[times].bSet)
                            {
                                // [TargetTemeprature]
                                rng = ExcelCellBase.GetAddress(times + 7, datum);
                                SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logVal[times].guide);

                                // [ControlTemperature]
                                rng = ExcelCellBase.GetAddress(times + 7, tempDatum);
                                SetExcelText(ws, rng, CommonDefinitionInfo.EXCEL_TEXT_SIZE_8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logVal[times].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region TrendData
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if(index == CommonDefinitionInfo.VALUE_0)
                address = 217;

            return address;
        }
        #endregion

        #region Polling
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
        public int GetPrintPageWidth()
        {
            return 100;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int totalRecords = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                totalRecords = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            if (PageNo != CommonDefinitionInfo.VALUE_0)PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, CommonDefinitionInfo.FONT_HEIGHT_30, mSFAlignmentCenter);
            topOffset += CommonDefinitionInfo.FONT_HEIGHT_30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, CommonDefinitionInfo.FONT_HEIGHT_20, mSFAlignmentCenter);
            topOffset += CommonDefinitionInfo.FONT_HEIGHT_20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20, mSFAlignmentCenter);
            topOffset += CommonDefinitionInfo.FONT_HEIGHT_20;

            if (logValues.ContainsKey((ushort)217))
            {
                LogValue[] tValues = null;

                if (logValues.TryGetValue((ushort)217, out tValues))
                {
                    if (tValues != null)
                    {
                        for (int times = 0; times < totalRecords; times++)
                        {
                            if (tValues[times + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tValues[times + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20, mSFAlignmentCenter);
                                DrawTextWithRect(tValues[times + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20);
                            }

                            topOffset += CommonDefinitionInfo.FONT_HEIGHT_20;
                        }
                    }
                }
            }
            else
            {
                for (int times = 0; times < totalRecords; times++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, CommonDefinitionInfo.FONT_HEIGHT_20);
                    topOffset += CommonDefinitionInfo.FONT_HEIGHT_20;
                }
            }
        }
        #endregion

        #region ControlPanel
        /// <summary>
        /// [override method] GetDetailView
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <returns> BaseDetailView </returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_GARTEVEX3301V321(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// [override method] GetControllerItem
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <returns> ControllerItem </returns>
        public ControllerItem GetControllerItem(Controller controller)
        {   
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                        Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃", 
                                                        Res2Str("deviation"), "℃",
                                                        Res2Str("high_temper"), "℃", 
                                                        Res2Str("low_temper"), "℃", 
                                                        4,
                                                        false,  // IsDefrosting
                                                        false,  // IsWarning
                                                        false,  // IsRunning
                                                        false); // IsConnected

            return item;
        }

        ///<summary>
        /// [override method] NoReplyForControllerItem
        ///</summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// [override method] UpdateUIForControllerItem
        /// </summary>
        /// <param name="item"> controller item </param>
        /// <param name="controller"> controller </param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            int position = CommonDefinitionInfo.VALUE_0;

            short temp;
            string value = string.Empty;

            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                    CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1,
                    CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (temp > CommonDefinitionInfo.VALUE_4)
                value = string.Format("{0:F1}℃", temp * 0.1);
            else
                value = Res2Str("unused");
            item.Value3Current = value;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (temp > CommonDefinitionInfo.VALUE_4)
                value = string.Format("{0:F1}℃", temp * 0.1);
            else
                value = Res2Str("unused");
            item.Value4Current = value;

            position = CalAddress.mGetConverterAddressPos(215);
            item.IsDefrosting = (packet[position + CommonDefinitionInfo.VALUE_1] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FPP
        /// <summary>
        /// [override method] UpdateFloorPlanPanel
        /// </summary>
        /// <param name="panel"> floor plan panel </param>
        /// <param name="controller"> controller </param>
        /// <param name="packet"> packet </param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        /// <summary>
        /// [override method] RunControl
        /// </summary>
        /// <param name="controller"> controller </param>
        /// <param name="bRun"> run or stop </param>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// [virtual method] SetClock
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
