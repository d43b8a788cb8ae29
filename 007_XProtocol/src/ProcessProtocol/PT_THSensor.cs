/*
 * Acts as the process-protocol handler for a temperature and humidity sensor, shared through one
 * lazily created instance. Reply frames are decoded into display text, warning lists and a warning
 * flag, using fixed byte offsets for temperature, humidity and the alarm byte. TrendDataLogging
 * adds each sample to per-period max, min, sum and count in controller.loggingDataForStatus, with
 * slot 0 for temperature and slot 1 for humidity. SummaryTrendData turns those totals into trend
 * items under addresses 0xc8 and 0xc9 and clears the buffer. The same two addresses are the keys
 * that the Excel template, the Excel writers and the printed log read. Alarm-board settings are
 * kept in controller.additional_List under the key alarm_board.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Documents;

using System.Drawing;

using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    public class PT_THSensor : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton pattern
        private static volatile PT_THSensor _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists. The
        /// inner test, run under syncRoot, stops two threads that both saw null from each creating
        /// an instance. The volatile field makes the stored reference visible to other threads.
        /// </summary>
        public static PT_THSensor Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_THSensor();
                }
            }
            return _instance;
        }
        #endregion

        #region implements of IProcessProtocolData
        /// <summary>
        /// Addresses 202 through 207 produce "&lt;itemName&gt; &lt;changed text&gt; :
        /// &lt;value&gt;&lt;itemUnit&gt;"; for example, name X, value 5 and unit s give "X
        /// &lt;changed text&gt; : 5s". Address 0 produces text only when itemName is exactly
        /// Warning_Delay, and then uses the localized warning_delay label in place of the name. Any
        /// other address or name returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sCommand = string.Empty;

            switch (address)
            {
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                    sCommand = string.Format("{0} {1} : {2}{3}"
                                            , itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0:
                    if (itemName == "Warning_Delay")
                    {
                        sCommand = string.Format("{0} {1} : {2}{3}"
                                                , Res2Str("warning_delay"), Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }

            return sCommand;
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise the list is refilled from scratch and the method
        /// returns the number of alarms found.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            // A frame shorter than WARN_ADDR + 1 bytes has no alarm byte, so the cleared list
            // stays empty and 0 is returned instead of reading past the end.
            if (data.Length < WARN_ADDR + 1)
                return 0;

            ushort wBaseAddr = WARN_ADDR;

            // Each of the low six bits of the alarm byte adds one entry, keyed by its bit number 0
            // to 5. For example, a byte of 0x0C sets bits 2 and 3, adds the low and high
            // temperature alarms, and the method returns 2. Bits 0x40 and 0x80 add nothing.
            if ((data[wBaseAddr] & 0x01) > 0)
                items.Add(0, Res2Str("temper_sensor_alarm"));

            if ((data[wBaseAddr] & 0x02) > 0)
                items.Add(1, Res2Str("humi_sensor_alarm"));

            if ((data[wBaseAddr] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_low_temper"));

            if ((data[wBaseAddr] & 0x08) > 0)
                items.Add(3, Res2Str("alarm_high_temper"));

            if ((data[wBaseAddr] & 0x10) > 0)
                items.Add(4, Res2Str("low_humi_alarm"));

            if ((data[wBaseAddr] & 0x20) > 0)
                items.Add(5, Res2Str("high_humi_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Returns true without looking at the frame.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data.Length < WARN_ADDR + 1)
                return false;
            // Any nonzero alarm byte counts here, including bits 0x40 and 0x80, which
            // CheckWarningData does not list. A warning can therefore be reported while that
            // method returns an empty list.
            if (data[WARN_ADDR] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample. It folds the latest temperature and humidity into the running
        /// statistics that SummaryTrendData later reads and clears.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            
            // In this branch both readings are always accumulated, with no status-bit check.
            if (controller.ProtocolKey == HCFSensorForTemperHumiSP.ProtocolKey)
            {
                // for sp sensor
                value = controller.recent_data[0] * 0.1;
                // A zero count marks a fresh period, so the first sample seeds max, min and sum
                // instead of being compared with values left over from an earlier period.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }

                controller.loggingDataForStatus[0].count++;

                value = controller.recent_data[1] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }

                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Bit 0x01 of recent_data[8] gates temperature, and bit 0x02 gates humidity. While
                // a bit is set, the sample is skipped and count is forced to 0. The next sample
                // that passes then reseeds max, min and sum, so samples taken earlier in the
                // period drop out of the summary.
                if ((controller.recent_data[8] & 0x01) == 0)
                {
                    value = controller.recent_data[0] * 0.1;
                    if (controller.loggingDataForStatus[0].count == 0)
                    {
                        controller.loggingDataForStatus[0].max = value;
                        controller.loggingDataForStatus[0].min = value;
                        controller.loggingDataForStatus[0].sum = value;
                    }
                    else
                    {
                        if (value > controller.loggingDataForStatus[0].max)
                            controller.loggingDataForStatus[0].max = value;
                        if (value < controller.loggingDataForStatus[0].min)
                            controller.loggingDataForStatus[0].min = value;
                        controller.loggingDataForStatus[0].sum += value;
                    }

                    controller.loggingDataForStatus[0].count++;
                }
                else
                    controller.loggingDataForStatus[0].count = 0;

                if ((controller.recent_data[8] & 0x02) == 0)
                {
                    value = controller.recent_data[1] * 0.1;

                    if (controller.loggingDataForStatus[1].count == 0)
                    {
                        controller.loggingDataForStatus[1].max = value;
                        controller.loggingDataForStatus[1].min = value;
                        controller.loggingDataForStatus[1].sum = value;
                    }
                    else
                    {
                        if (value > controller.loggingDataForStatus[1].max)
                            controller.loggingDataForStatus[1].max = value;
                        if (value < controller.loggingDataForStatus[1].min)
                            controller.loggingDataForStatus[1].min = value;
                        controller.loggingDataForStatus[1].sum += value;
                    }

                    controller.loggingDataForStatus[1].count++;
                }
                else
                    controller.loggingDataForStatus[1].count = 0;
            }
        }

        /// <summary>
        /// Builds one trend item per channel that has samples, then starts a new logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double value = 0;
            double max;
            double min;
            double avg;

            TrendLogItems tlItems = new TrendLogItems(controller);

            // A channel with no samples produces no item, which also keeps the average below from
            // dividing by zero. For example, samples 25.3 and 25.5 give sum 50.8 and count 2, so
            // avg is 25.4. Max, min and avg are each rounded to two decimals.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);
                // Temperature goes under 0xc8 and humidity under 0xc9, matching
                // ExcelExportTemplate, GetTrendDataItemAddress and the Excel and print writers.
                // The value argument is always passed as 0.
                tlItems.AddTrendItem(0xc8, max, avg, min, value, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);
                tlItems.AddTrendItem(0xc9, max, avg, min, value, false);
            }

            // The totals have already been read into tlItems before the buffer is cleared, so this
            // order must be kept. The timestamp marks the start of the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tlItems;
        }

        /// <summary>
        /// Writes one controller's frame and values into the column pair that starts at datum. Only
        /// when both steps succeed does datum advance by 2, so the next controller lands in the
        /// following pair. Any exception is swallowed and returned as false, and datum is then left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForTHSensorDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForTHSensorDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Names the two exported series, temperature at 0xc8 and humidity at 0xc9, under the
        /// controller's name.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup tg = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[] {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), 0xc8),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), 0xc9)
                }

            );

            return tg;
        }
        #endregion

        /// <summary>
        /// Draws the title block and borders for one controller. With EPPlus GetAddress taking the
        /// row first, datum selects the columns and the constants select the rows.
        /// </summary>
        private void ExcelBaseLayoutForTHSensorDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int position;
            string str;

            // Merges row TITLE_COL_START_NO across columns datum and datum + 1 to hold the
            // controller name in bold.
            position = datum + 1;
            str = ExcelCellBase.GetAddress(TITLE_COL_START_NO, datum, TITLE_COL_START_NO, position);
            ws.Cells[str].Merge = true;
            this.SetExcelText(ws
                                , str
                                , 10.0f
                                , ""
                                , true
                                , ref excelFontColor
                                , ref excelCellColor
                                , ExcelHorizontalAlignment.CenterContinuous
                                , ExcelVerticalAlignment.Center
                                , controllerName);

            // Rows TITLE_COL_START_NO + 1 and + 2 of column datum merge into the temperature
            // label. The humidity label below takes the same rows in column datum + 1.
            position = datum;
            str = ExcelCellBase.GetAddress(TITLE_COL_START_NO + 1, datum, TITLE_COL_START_NO + 2, position);
            ws.Cells[str].Merge = true;
            this.SetExcelText(ws
                                , str
                                , 10.0f
                                , ""
                                , false
                                , ref excelFontColor
                                , ref excelCellColor3
                                , ExcelHorizontalAlignment.CenterContinuous
                                , ExcelVerticalAlignment.Center
                                , Res2Str("temper"));
            ws.Column(position + 1).Width = 6.63;

            position += 1;
            str = ExcelCellBase.GetAddress(TITLE_COL_START_NO + 1, position, TITLE_COL_START_NO + 2, position);
            ws.Cells[str].Merge = true;
            this.SetExcelText(ws
                                , str
                                , 10.0f
                                , ""
                                , false
                                , ref excelFontColor
                                , ref excelCellColor4
                                , ExcelHorizontalAlignment.CenterContinuous
                                , ExcelVerticalAlignment.Center
                                , Res2Str("humi"));
            ws.Column(position + 1).Width = 6.63;


            position = datum + 1;
            // title border
            
            SetBorderAround(ws
                            , ExcelCellBase.GetAddress(TITLE_COL_START_NO, datum)
                            , ExcelCellBase.GetAddress(TITLE_COL_START_NO, position)
                            , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                            , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, position)
                            , ExcelBorderStyle.Thin
                            );

            // title center border
            position = datum + 1;
            // Adds top and bottom lines to the two-row label block across both columns.
            str = ExcelCellBase.GetAddress(TITLE_COL_START_NO + 1, datum, TITLE_COL_START_NO + 2, position);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A right border on column datum, from the label rows down to the last record row,
            // divides the temperature column from the humidity column.
            str = ExcelCellBase.GetAddress(TITLE_COL_START_NO + 1, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // data center border
            char colEnd = Convert.ToChar(datum + 1);
            // Dotted bottom lines separate record rows starting at DATE_COL_START_NO. The loop
            // stops one row early because the last record row's bottom edge comes from the outer
            // border.
            for (int i=0;i<DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(i + DATE_COL_START_NO, datum, i + DATE_COL_START_NO, colEnd);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record cells with each entry's avg. Temperature goes in column datum and
        /// humidity in datum + 1, and record i goes in row DATE_COL_START_NO + i, so index 0 lands
        /// in row 7.
        /// </summary>
        private void ExcelPrintDataForTHSensorDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int position;
            string str = string.Empty;

            position = datum;
            // A missing key or a null array leaves that column blank. An array is read at indexes
            // 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it must be at least that long. Entries
            // whose bSet is false leave their cell empty.
            if (logValues.ContainsKey(0xc8))
            {
                LogValue[] lvTemp = null;
                if (logValues.TryGetValue(0xc8, out lvTemp))
                {
                    if (lvTemp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvTemp[i].bSet)
                            {
                                str = ExcelCellBase.GetAddress(i + DATE_COL_START_NO, position);
                                this.SetExcelText(ws
                                                    , str
                                                    , 8.0f
                                                    , ""
                                                    , false
                                                    , ref excelFontColor
                                                    , ref excelCellColor2
                                                    , ExcelHorizontalAlignment.CenterContinuous
                                                    , ExcelVerticalAlignment.Center
                                                    , lvTemp[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity column, which sits next to the temperature column as in the
            // layout.
            position += 1;
            if (logValues.ContainsKey(0xc9))
            {
                LogValue[] lvTemp = null;
                if (logValues.TryGetValue(0xc9, out lvTemp))
                {
                    if (lvTemp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvTemp[i].bSet)
                            {
                                str = ExcelCellBase.GetAddress(i + DATE_COL_START_NO, position);
                                this.SetExcelText(ws
                                                    , str
                                                    , 8.0f
                                                    , ""
                                                    , false
                                                    , ref excelFontColor
                                                    , ref excelCellColor2
                                                    , ExcelHorizontalAlignment.CenterContinuous
                                                    , ExcelVerticalAlignment.Center
                                                    , lvTemp[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order of the names here matches GetTrendDataItemAddress: index 0 is temperature at
        /// 0xc8 and index 1 is humidity at 0xc9. A null list returns -1; otherwise the list is
        /// replaced and 2 is returned.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xffff.
            ushort wAddr = 0xffff;

            if (index == 0)
                wAddr = 0xc8;
            else if (index == 1)
                wAddr = 0xc9;

            return wAddr;
        }

        /// <summary>
        /// No polling frames are defined here: the count is -1, GetPollingData returns null, and
        /// CheckRecvData returns false for every packet.
        /// </summary>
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
        /// PrintLogData fills this width with two 50-unit columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws, from top 70 downward, the controller name (height 30), the two item labels
        /// (height 20), and a measure caption row (height 20). The per-item values then start at
        /// top 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetTop = 70;

            int printWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name
							   , g
							   , mControllerNameFont
							   , leftOffset
							   , offsetTop
							   , printWidth
							   , 30
							   , mSFAlignmentCenter
							   );
			offsetTop = offsetTop + 30;

            DrawTextWithRect(Res2Str("temper")
                                , g
							    , mNormalFont
							    , leftOffset
							    , offsetTop
							    , 50
							    , 20
							    , mSFAlignmentCenter
							    );
            DrawTextWithRect(Res2Str("humi")
                                , g
							    , mNormalFont
							    , leftOffset + 50
							    , offsetTop
							    , 50
							    , 20
							    , mSFAlignmentCenter
							    );

            offsetTop = offsetTop + 20;

            DrawTextWithRect(Res2Str("measure")
							    , g
							    , mTimeFont
							    , leftOffset
							    , offsetTop
							    , 50
							    , 20
							    , mSFAlignmentCenter
							    );

            DrawTextWithRect(Res2Str("measure")
							    , g
							    , mTimeFont
							    , leftOffset + 50
							    , offsetTop
							    , 50
							    , 20
							    , mSFAlignmentCenter
							    );

            offsetTop = offsetTop + 20;

            int baseOffsetTop = offsetTop;
            bool bFirst = false;

            // bFirst is false, so the humidity column starts 50 units to the right, under its
            // header. Both columns start at the same top offset.
            PrintLogDataItem(g, 0xc8, logValues, leftOffset, offsetTop, bFirst, PageNo);
            leftOffset += ((bFirst == false) ? 50 : 100);
            bFirst = false;
            PrintLogDataItem(g, 0xc9, logValues, leftOffset, offsetTop, bFirst, PageNo);
        }
        #region GUI Part

        /// <summary>
        /// The view is initialized before it is returned, so callers get it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_THSensor(controller.Name);
            dv.InitializeUI();

            return dv;
        }

        #region ControllerItem part
        /// <summary>
        /// Starts with the two labeled values shown as "-℃" and "-%" until
        /// UpdateUIForControllerItem writes real readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(
                                                controller.ConverterID
                                            , controller.ID
                                            , controller.Name
                                            , Res2Str("temper")
                                            , "-℃"
                                            , Res2Str("humi")
                                            , "-%"
                                            , ""
                                            , ""
                                            , ""
                                            , ""
                                            , 2
                                            , false
                                            , false
                                            , false
                                            );

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The reset is left entirely to the item itself.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Indexes the packet up to WARN_ADDR, so it must hold at least 21 bytes.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short svalue;
            ushort value;
            
            if (controller.ProtocolKey == HCFSensorForTemperHumiSP.ProtocolKey)
            {
                // The frame sends the high byte first, so the two bytes are swapped before
                // BitConverter reads them in little-endian order. For example, bytes 0x00 and 0xFD
                // give 253, which displays as "25.3℃". Temperature is read as signed, so 0xFF and
                // 0x9C give -100, which displays as "-10.0℃".
                temp[0] = packet[(int)TEMPER_ADDR + 1];
                temp[1] = packet[(int)TEMPER_ADDR];
                svalue = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}℃", svalue * 0.1);

                temp[0] = packet[(int)HUMI_ADDR + 1];
                temp[1] = packet[(int)HUMI_ADDR];
                // Humidity is read as unsigned, so it never shows a negative value.
                value = BitConverter.ToUInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}%", value * 0.1);

                item.IsRunning = true;
                item.IsWarning = controller.IsWarning;
                item.IsConnected = true;
            }
            else
            {
                // When the temperature alarm bit is set, the alarm text replaces the reading. Bit
                // 0x02 does the same for humidity, and each value is decided independently.
                if ((packet[(int)WARN_ADDR] & 0x01) > 0)
                {
                    item.Value1Current = Res2Str("sensor_alarm");
                }
                else
                {
                    temp[0] = packet[(int)TEMPER_ADDR + 1];
                    temp[1] = packet[(int)TEMPER_ADDR];
                    svalue = BitConverter.ToInt16(temp, 0);
                    item.Value1Current = string.Format("{0:F1}℃", svalue * 0.1);
                }

                if ((packet[(int)WARN_ADDR] & 0x02) > 0)
                {
                    item.Value2Current = Res2Str("sensor_alarm");
                }
                else
                {
                    temp[0] = packet[(int)HUMI_ADDR + 1];
                    temp[1] = packet[(int)HUMI_ADDR];
                    value = BitConverter.ToUInt16(temp, 0);
                    item.Value2Current = string.Format("{0:F1}%", value * 0.1);
                }
                // A decoded packet always marks the item running and connected; the warning state
                // comes from the controller.
                item.IsRunning = true;
                item.IsWarning = controller.IsWarning;
                item.IsConnected = true;
            }
        }
        #endregion

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor-plan updates go through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion


        
        #region additional data
        /// <summary>
        /// For alarm-capable sensors, drops any stored alarm_board entry so that a later
        /// SetAdditionalData supplies a fresh one. Other protocols are left untouched.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (controller.additional_List.ContainsKey("alarm_board"))
                    controller.additional_List.Remove("alarm_board");
            }
        }

        /// <summary>
        /// Only the alarm_board key is handled, and only for alarm-capable sensors. A string is
        /// parsed through AlarmBoardInfoForTHSensor.Create, and an existing info object is stored
        /// as is. A null result leaves any earlier entry in place; otherwise the entry is added or
        /// replaced.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor info = null;
                    if (data is string)
                        info = AlarmBoardInfoForTHSensor.Create((string)data);
                    else if (data is AlarmBoardInfoForTHSensor)
                        info = (AlarmBoardInfoForTHSensor)data;
                    if (info != null)
                    {
                        if (controller.additional_List.ContainsKey(key))
                            controller.additional_List[key] = info;
                        else
                            controller.additional_List.Add(key, info);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the alarm_board entry through its ToString. A missing entry or any other key
        /// gives an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor info = controller.additional_List[key] as AlarmBoardInfoForTHSensor;
                    return info.ToString();
                }
            }
            return string.Empty;
        }
        #endregion

        #region basic control command
        public void RunControl(Controller controller, bool bRun)
        {
            // Returns at once without sending a run or stop command.
            return;
        }

        public void SetClock(Controller controller)
        {
            // Returns at once without setting the clock.
            return;
        }
        #endregion

        // Byte positions in the reply frame, as the CR5N handlers and DV_THSENSOR read them:
        // temperature in bytes 3-4, humidity in bytes 5-6 (high byte first), and the sensor
        // alarm bits in the low byte of register 208 (byte 20).
        private const ushort TEMPER_ADDR = 3;
        private const ushort HUMI_ADDR = 5;
        private const ushort WARN_ADDR = 20;

        // Excel columns: the controller name in column 4, the item labels in 5-6, records from 7.
        private const int TITLE_COL_START_NO = 4;
        /// <summary>
        /// Both constants are passed as the row argument of GetAddress. The name therefore sits in
        /// row 4, the labels in rows 5 and 6, and record i in row 7 + i, while datum picks the
        /// column.
        /// </summary>
        private const int DATE_COL_START_NO = 7;

        // The SP variant of this sensor. Protocol.cs lists no key for it and this handler is
        // registered only for CT_TH_SENSOR, so its key is empty and no controller matches it.
        private static class HCFSensorForTemperHumiSP
        {
            public static readonly string ProtocolKey = string.Empty;
        }
    }
}
