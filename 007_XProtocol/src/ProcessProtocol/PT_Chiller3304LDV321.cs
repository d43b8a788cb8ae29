/*
 * Adapts one chiller controller type to the protocol framework through a lazily created singleton
 * that turns raw register bytes into alarm lists, running and warning flags, change-log text,
 * trend statistics, Excel report columns and printed daily pages. Register numbers are turned into
 * byte offsets with CalAddress.mGetConverterAddressPos, and in each two-byte register the byte at
 * offset+1 carries the lower-numbered flag bits. TrendDataLogging accumulates samples in
 * controller.loggingDataForStatus[0], and SummaryTrendData later summarizes them under address
 * 219, then clears the buffer and restarts the period. The daily Excel and printed reports both
 * read the log entry for address 219, putting its guide value in a setting column and its avg
 * value in a measure column. The polling and receive-check methods return the fixed values -1,
 * null and false.
 */
using XProtocol.DetailView;
using Common;
using Util;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using EPPlus = OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller3304LDV321 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region API
        #region Properties
        /// <summary>
        /// Read by Instance without a lock; volatile makes a reference assigned inside the lock
        /// visible to other threads.
        /// </summary>
        private static volatile PT_Chiller3304LDV321 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The outer null check skips locking once the instance exists; the inner check stops two
        /// threads that both saw null from each constructing one.
        /// </summary>
        public static PT_Chiller3304LDV321 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_Chiller3304LDV321();
                }
            }

            return _instance;
        }

        #endregion

        #region Print
        /// <summary>
        /// Builds a change-log line from the register address. Addresses in the first group always
        /// give "item changed : value unit", e.g. address 200 with value 7.5 and unit ℃ gives
        /// "&lt;itemName&gt; &lt;changed text&gt; : 7.5℃". Addresses 224, 227, 228, 231 and any
        /// unlisted address return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 200:   //Temperature setting - Cooling
                case 201:   //Temperature setting - Freezing
                case 222:   //Fluid Temperature - Current
                case 223:   //Fluid Temperature - ligeung
                case 232:   //Fluid Temperature - Setting
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:   //Temperature setting - Fan switch
                case 203:   //Temperature setting - Setting of the Temperature to Start Pump
                case 204:   //Temperature Trimming of Return Temperature Sensor for Cooling Operation
                case 205:   //Temperature Trimming of Return Temperature Sensor for Heating Operation
                case 206:   //Temperature Trimming of Tank Temperature Sensor
                case 225:   //Temperature adjustment of fluid return temperature sensor in cooling mode
                case 226:   //Temperature adjustment of fluid return temperature sensor in heating mode
                case 229:   //Operating mode - Temperature of Thermostat Sensor for Cooling Operation
                case 230:   //Operating mode - Temperature of Thermostat Sensor for Heating Operation
                    // A value of exactly 0 yields only the localized "unused" text, without the
                    // item name.
                    if (value == 0) result = Res2Str("unused");
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 224:   //Fluid Temperature - Freezing
                    break;
                case 227:   //Operating mode - Thermal difference of cooling operation
                    break;
                case 228:   //Operating mode - Temperature difference in heating mode
                    break;
                case 231:   //Fluid Temperature - Heortig
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns -1 when items is null; otherwise it clears items so entries from an earlier call
        /// are dropped, then adds one localized alarm per set flag under keys 0–10 and returns how
        /// many were added. Example: data[addr+1] = 0x05 and data[addr] = 0x02 give keys 0, 2 and
        /// 9, count 3. Each bit adds its own key, so Add never meets a duplicate within one call.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            int addr = 0;

            // item addr 218
            addr = CalAddress.mGetConverterAddressPos(218);

            if ((data[addr + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[addr + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));
            if ((data[addr + 1] & 0x04) > 0) items.Add(2, Res2Str("water_circulation"));
            if ((data[addr + 1] & 0x08) > 0) items.Add(3, Res2Str("sensor"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(4, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(5, Res2Str("alarm_high_temper"));
            if ((data[addr + 1] & 0x40) > 0) items.Add(6, Res2Str("hp_alarm"));
            if ((data[addr + 1] & 0x80) > 0) items.Add(7, Res2Str("condenser_fan_alarm"));
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("low_water_level"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("op_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("int_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Running is decided only by bit 0 of the byte at offset+1 of register 217; the other bits
        /// of the register are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int addr = 0;

            // item addr 217
            addr = CalAddress.mGetConverterAddressPos(217);

            if ((data[addr + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Tests exactly the bits CheckWarningData lists, so this returns true whenever that method
        /// would report at least one alarm for the same data.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int addr = 0;

            // item addr 218
            addr = CalAddress.mGetConverterAddressPos(218);

            // The byte holding alarms 0-7 is tested, then low water level, op alarm and int
            // alarm (bits of data[addr]).
            if (data[addr + 1] > 0) return true;
            if ((data[addr] & 0x07) > 0) return true;

            return false;
        }
        #endregion

        #region TrendGraph, Excel
        /// <summary>
        /// Scales the raw value by 0.1, e.g. raw 253 becomes 25.3. The first sample after a clear
        /// seeds max, min and sum, so that the zero starting values do not distort the min or max.
        /// The count rises in both branches.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value = controller.recent_data[19] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// When no samples were logged the returned collection stays empty, and the count check
        /// also prevents a division by zero in the average. Example: samples 25.3, 25.1 and 25.6
        /// give max 25.6, min 25.1 and average 25.333, which rounds to 25.3.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double curMax = 0;
            double curMin = 0;
            double curAverage = 0;
            TrendLogItems trendLogs = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                curMax = controller.loggingDataForStatus[0].max;
                curMax = Math.Round(curMax, 1);
                curMin = controller.loggingDataForStatus[0].min;
                curMin = Math.Round(curMin, 1);
                curAverage = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                curAverage = Math.Round(curAverage, 1);

                // The arguments go in the order max, average, min, and then a current value taken
                // from recent_data[0] scaled by 0.1.
                trendLogs.AddTrendItem(219, curMax, curAverage, curMin, controller.recent_data[0] * 0.1, true);
            }

            // Runs whether or not samples existed, so every call ends the current period and
            // starts the next one from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogs;
        }

        /// <summary>
        /// Draws the layout and then the values, and advances datum by the two columns this
        /// controller uses so the next controller starts to its right. Any exception returns false
        /// and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// One "temper" group with a setting item at address 200 and a measure item at address 219,
        /// the same address the reports read.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { 
                    new ExcelTrenditem(Res2Str("setting"), 200, true), 
                    new ExcelTrenditem(Res2Str("measure"), 219, false) })
            });

            return trendGroup;
        }
        /// <summary>
        /// Lays out columns datum and datum+1: a merged title with the controller name in row 4, a
        /// merged temperature header in row 5, the setting and measure labels in row 6, and data
        /// rows from row 7 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Returns without drawing when
        /// ws is null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int column = 0;
            string cell = string.Empty;

            // title
            column = datum + 1;
            cell = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // temp
            column = datum;
            column += 1;
            cell = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // setting
            column = datum;
            cell = ExcelCellBase.GetAddress(6, column); // 가로
            SetExcelText(ws, cell, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column).Width = 6.63;

            // measure
            cell = ExcelCellBase.GetAddress(6, ++column); // 가로
            SetExcelText(ws, cell, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column).Width = 6.63;

            // total border
            column = datum + 1;
            // Thin outline around the whole block, from the title row down to the last data row,
            // across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, column), ExcelBorderStyle.Thin);

            column = datum + 1;
            cell = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;
            ++column;
            cell = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge down the setting column splits it from the measure column.
            cell = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            column = Convert.ToChar(datum + 1);
            // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, putting a dotted line under rows 7
            // through 5 + count; the last row's bottom edge comes from the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record of address 219 with bSet, writes guide to the setting column and avg to
        /// the measure column in row j+7; unset records leave their row blank. Nothing is written
        /// when ws, the dictionary, the 219 entry or its array is null or missing. The array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int column;
            string cell = string.Empty;

            column = datum;
            column++;

            if (logValues.ContainsKey(Convert.ToUInt16(219)))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(Convert.ToUInt16(219), out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, cell, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].guide);
                                cell = ExcelCellBase.GetAddress(j + 7, column);
                                SetExcelText(ws, cell, 8, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Controlling
        /// <summary>
        /// Returns -1 for a null list; otherwise a single temperature entry whose index 0 matches
        /// GetTrendDataItemAddress(0).
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to address 219; any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retVal = 0xFFFF;

            switch (index)
            {
                case 0:
                    retVal = 219;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// -1 here and null from GetPollingData mean this class builds no polling frames of its
        /// own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Always false, so this class never accepts a received packet itself.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 100 equals the two 50-wide columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws the controller name, a temperature header and the setting/measure labels, then one
        /// 20-unit-high row per record. PageNo is 1-based and is turned into a zero-based page
        /// offset, with 0 treated like page 1. Example: page 2 reads records starting at index
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. logValues must not be null.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo = 0)
        {
            int currentHeight = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // Compared before the decrement below because the check uses the 1-based page number;
            // the final page uses its own record count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo -= 1;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, currentHeight, pageWidth, 30, mSFAlignmentCenter);

            currentHeight += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, currentHeight, 100, 20, mSFAlignmentCenter);
            
            currentHeight += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, currentHeight, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, currentHeight, 50, 20, mSFAlignmentCenter);
            currentHeight += 20;

            if (logValues.ContainsKey(Convert.ToUInt16(219)))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(Convert.ToUInt16(219), out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            // Records without bSet are drawn as two empty cells so that the grid
                            // stays continuous.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, currentHeight, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, currentHeight, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, currentHeight, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, currentHeight, 50, 20);
                            }

                            currentHeight += 20;
                        }
                    }
                }
            }
            else
            {
                // Without any 219 data, a fixed grid of 144 empty rows is drawn, whatever the page
                // number.
                for (int i = 0; i < 144; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, currentHeight, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, currentHeight, 50, 20);
                    currentHeight += 20;
                }
            }
        }

        /// <summary>
        /// InitializeUI is called here so that the caller gets a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_Chiller3304LDV321(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The initial value text "-0℃" stays until UpdateUIForControllerItem writes a reading;
            // the remaining arguments are passed as given.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Register 219 is read as a signed 16-bit value and scaled by 0.1 with one decimal, e.g.
        /// -15 becomes "-1.5℃". The running and warning flags are copied from the controller rather
        /// than worked out from this packet, and connected is set because a packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short ivalue;
                      
            // 219번지
            ivalue = CalAddress.mGetConverterAddrToInt16(packet, 219); 
            item.Value1Current = string.Format("{0:F1}℃", ivalue * 0.1);

            // checking on or warning (Running / Warning )
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates go to the shared processor unchanged.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Switches running through ChangeBit on register 217, the register
            // CheckControllerIsRunning reads, with "Run" and "Stop" as the two state texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 217, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Intentionally empty: this controller type takes no clock setting.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
        #endregion
        #endregion
    }
}
