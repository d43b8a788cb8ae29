/*
 * Adapts one controller model to the shared protocol framework by turning raw status packets into
 * list-item text, alarm lists, running and warning flags and change-log messages, and by sending
 * run/stop and clock commands through XProtocolManager. Temperature words are signed 16-bit values
 * in tenths of a degree, and -501 marks a probe as unused. TrendDataLogging accumulates one
 * reading per controller, and SummaryTrendData turns it into a record keyed 0xff, then clears the
 * buffer. That 0xff key also picks the log series for printed pages and the Excel daily sheet. One
 * shared instance comes from Instance().
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using Common.ExcelDraw;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Util;
    using XControls;
    using XProtocol;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;

    /// <summary>
    /// Stateless apart from the shared singleton; all per-controller data lives on the Controller
    /// objects passed in, so one instance serves every controller of this type.
    /// </summary>
    internal class PT_UC1CycleSepZallenixV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        public PT_UC1CycleSepZallenixV100()
        {
        }

        /// <summary>
        /// Maps the weekday to the number written into the controller clock by SetClock: Sunday is
        /// 0, Monday 1, and so on up to Saturday 6.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Monday:
                    return 1;

                case DayOfWeek.Tuesday:
                    return 2;

                case DayOfWeek.Wednesday:
                    return 3;

                case DayOfWeek.Thursday:
                    return 4;

                case DayOfWeek.Friday:
                    return 5;

                case DayOfWeek.Saturday:
                    return 6;

                case DayOfWeek.Sunday:
                    return 0;
            }
            // Reached only if the value matches no named weekday; it is then sent as 0, the same
            // number as Sunday.
            return 0;
        }

        /// <summary>
        /// Draws the header and grid for one controller's two-column block on the daily sheet,
        /// starting at column datum; for datum 3 the block uses columns 3 and 4.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws != null)
            {
                // Row 4 is a merged cell across both columns holding the controller name, drawn
                // bold.
                int dataNo = 0;
                string color = string.Empty;
                dataNo = datum + 1;
                color = ExcelCellBase.GetAddress(4, datum, 4, dataNo);
                ws.Cells[color].Merge = true;
                base.SetExcelText(ws, color, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
                // Row 5 is a merged cell across both columns with the temperature heading.
                dataNo = datum;
                color = ExcelCellBase.GetAddress(5, datum, 5, ++dataNo);
                ws.Cells[color].Merge = true;
                base.SetExcelText(ws, color, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("temper"));
                // Row 6 holds the two column headings, setting in column datum and measure in
                // column datum + 1; both columns get the same width of 6.63.
                dataNo = datum;
                color = ExcelCellBase.GetAddress(6, dataNo);
                base.SetExcelText(ws, color, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("setting"));
                ws.Column(dataNo).Width = 6.63;
                dataNo++;
                color = ExcelCellBase.GetAddress(6, dataNo);
                base.SetExcelText(ws, color, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, base.Res2Str("measure"));
                ws.Column(dataNo).Width = 6.63;
                // Thin frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is
                // the last data row because records start at row 7.
                dataNo = datum + 1;
                base.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, dataNo), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, dataNo), ExcelBorderStyle.Thin);
                dataNo = datum + 1;
                color = ExcelCellBase.GetAddress(5, datum, 5, dataNo);
                ws.Cells[color].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                ws.Cells[color].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                dataNo = datum;
                dataNo++;
                color = ExcelCellBase.GetAddress(6, datum, 6, dataNo);
                ws.Cells[color].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                // The dotted right border on the first column splits the setting values from the
                // measured values for every data row.
                color = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
                ws.Cells[color].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
                // The char holds the code point datum + 1 and is passed where a column number is
                // expected, so each range below covers both columns of the block.
                char character = Convert.ToChar((int)(datum + 1));
                // Only COUNT - 1 rows get a dotted bottom, since the last record row is closed by
                // the thin frame drawn above.
                for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
                {
                    color = ExcelCellBase.GetAddress(i + 7, datum, i + 7, character);
                    ws.Cells[color].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                }
            }
        }

        /// <summary>
        /// Fills the record rows of one controller's block from the log series keyed 0xff: row i +
        /// 7 holds record i, with guide in column datum and avg in column datum + 1, under the
        /// setting and measure headings.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws != null)
            {
                if (logValues != null)
                {
                    int dataNo;
                    string color = string.Empty;
                    dataNo = datum;
                    dataNo++;
                    // A dictionary without the 0xff key leaves the block empty apart from the grid
                    // drawn by the layout method.
                    if (logValues.ContainsKey(0xff))
                    {
                        LogValue[] lvalues;
                        if ((logValues.TryGetValue(0xff, out lvalues) && (lvalues != null)) && (lvalues != null))
                        {
                            // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                            // entries; a shorter one throws, which ExcelPrintData catches and
                            // reports as false.
                            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            {
                                // Records whose bSet flag is clear leave their row blank, so gaps
                                // in the log stay visible on the sheet.
                                if (lvalues[i].bSet)
                                {
                                    color = ExcelCellBase.GetAddress(i + 7, datum);
                                    base.SetExcelText(ws, color, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvalues[i].guide);
                                    color = ExcelCellBase.GetAddress(i + 7, dataNo);
                                    base.SetExcelText(ws, color, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvalues[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1, and the two methods below return null and false, so this model adds no extra
        /// polling data and accepts no received packet here.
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
        /// The 100 units match the two 50-wide columns that PrintLogData draws under the name box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Lays out one controller's column on a printed page from top to bottom: name box at y 70
        /// (height 30), heading at 100 (height 20), setting and measure headings at 120 (height
        /// 20), and the 0xff log values from y 140 on.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yoffset = 70;
            int offsetWidth = this.GetPrintPageWidth();
            base.DrawTextWithRect(controller.Name, g, base.mControllerNameFont, leftOffset, yoffset, offsetWidth, 30, base.mSFAlignmentCenter);
            yoffset += 30;
            base.DrawTextWithRect(base.Res2Str("temper"), g, base.mNormalFont, leftOffset, yoffset, 100, 20, base.mSFAlignmentCenter);
            yoffset += 20;
            base.DrawTextWithRect(base.Res2Str("setting"), g, base.mTimeFont, leftOffset, yoffset, 50, 20, base.mSFAlignmentCenter);
            base.DrawTextWithRect(base.Res2Str("measure"), g, base.mTimeFont, leftOffset + 50, yoffset, 50, 20, base.mSFAlignmentCenter);
            yoffset += 20;
            this.PrintLogDataItem(g, 0xff, logValues, leftOffset, yoffset, true, PageNo);
        }

        /// <summary>
        /// Builds a new detail view per call and runs InitializeUI before returning it, so callers
        /// receive a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView baseDetailView = new DV_UC1CycleSepZallenixV100(controller, controller.Name);
            baseDetailView.InitializeUI();
            return baseDetailView;
        }

        /// <summary>
        /// The "-0℃" strings are placeholder text shown until UpdateUIForControllerItem fills in
        /// real readings; the labels give value 1 as temperature / setting, value 2 deviation,
        /// value 3 high temperature and value 4 low temperature.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, base.Res2Str("temper") + " / " + base.Res2Str("setting"), "-0℃ / -0℃", base.Res2Str("deviation"), "-0℃", base.Res2Str("high_temper"), "-0℃", base.Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes a status packet into the four display values of a list item and sets its state
        /// flags.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each word is stored high byte first in the packet, so the two bytes are swapped into
            // tData before BitConverter reads them on a little-endian host; bytes 0xFF at 0x71 and
            // 0x38 at 0x72 give 0xFF38 = -200, shown as "-20.0℃ / ".
            byte[] tData = new byte[2];
            short value = 0;
            string strText = string.Empty;
            tData[0] = packet[0x72];
            tData[1] = packet[0x71];
            value = BitConverter.ToInt16(tData, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", ((double) value) * 0.1);
            // The setting word at packet offsets 3 and 4 is appended after the slash, so
            // Value1Current reads measured / setting.
            tData[0] = packet[4];
            tData[1] = packet[3];
            value = BitConverter.ToInt16(tData, 0);
            item.Value1Current = item.Value1Current + string.Format("{0:F1}℃", ((double) value) * 0.1);
            // The word at offsets 5 and 6 becomes value 2, which GetControllerItem labels as
            // deviation.
            tData[0] = packet[6];
            tData[1] = packet[5];
            value = BitConverter.ToInt16(tData, 0);
            item.Value2Current = string.Format("{0:F1}℃", ((double) value) * 0.1);
            // The high-temperature limit is read through CalAddress at address 0xee; -501 means
            // the limit is not in use, so the text says unused and the value is hidden.
            value = CalAddress.mGetConverterAddrToInt16(packet, 0xee);
            if (value == -501)
            {
                strText = base.Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                strText = string.Format("{0:F1}℃", ((double) value) * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = strText;
            // The low-temperature limit at address 0xed follows the same -501 rule.
            value = CalAddress.mGetConverterAddrToInt16(packet, 0xed);
            if (value == -501)
            {
                strText = base.Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                strText = string.Format("{0:F1}℃", ((double) value) * 0.1);
                item.IsShowValue4 = true;
            }
            item.Value4Current = strText;
            // Bit 1 (mask 2) of the byte at offset 0x5c drives the defrost flag; running and
            // warning come from the controller's own state, which CheckControllerIsRunning and
            // CheckControllerIsWarning derive.
            item.IsDefrosting = (packet[0x5c] & 2) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// The floor-plan update is delegated to the shared FPP_UC1CycleSepV324001 instance, so
        /// this model's floor-plan display follows that type.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new DefaultFloorPlanPanel2();
        }

        /// <summary>
        /// Double-checked locking: the volatile field is tested without the lock for speed and
        /// again inside it, so two threads racing on first use still create only one instance.
        /// </summary>
        public static PT_UC1CycleSepZallenixV100 Instance()
        {
            if (_instance == null)
            {
                object syncRoot = PT_UC1CycleSepZallenixV100.syncRoot;
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_UC1CycleSepZallenixV100();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Writes the run/stop bit at address 0xf4, the same word CheckControllerIsRunning reads;
        /// the resource text and the Run/Stop strings are passed along for ChangeBit's use.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, base.Res2Str("run_handling"), 0xf4, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Lists active alarms from the 16-bit alarm word at address 0xf5 and returns how many
        /// there are, or -1 when items is null; items is cleared first so earlier results never
        /// remain.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
            {
                return -1;
            }
            items.Clear();
            int addr = CalAddress.mGetConverterAddressPos(0xf5);
            // The byte at addr + 1 supplies keys 0 to 7 (bit n gives key n) and the byte at addr
            // supplies keys 8 to 15, so each key equals the bit's position in the word; for
            // data[addr] = 0x01 and data[addr + 1] = 0x04 the result is keys 2 and 8 and a count
            // of 2.
            if ((data[addr + 1] & 1) > 0)
            {
                items.Add(0, base.Res2Str("air_blow_alarm"));
            }
            if ((data[addr + 1] & 2) > 0)
            {
                items.Add(1, base.Res2Str("alarm_comp"));
            }
            if ((data[addr + 1] & 4) > 0)
            {
                items.Add(2, base.Res2Str("lp_alarm"));
            }
            if ((data[addr + 1] & 8) > 0)
            {
                items.Add(3, base.Res2Str("hp_alarm"));
            }
            if ((data[addr + 1] & 0x10) > 0)
            {
                items.Add(4, base.Res2Str("op_alarm"));
            }
            if ((data[addr + 1] & 0x20) > 0)
            {
                items.Add(5, base.Res2Str("alarm_rp"));
            }
            if ((data[addr + 1] & 0x40) > 0)
            {
                items.Add(6, base.Res2Str("supercooling_alarm"));
            }
            if ((data[addr + 1] & 0x80) > 0)
            {
                items.Add(7, base.Res2Str("int_alarm"));
            }
            if ((data[addr] & 1) > 0)
            {
                items.Add(8, base.Res2Str("defrost_alarm"));
            }
            if ((data[addr] & 2) > 0)
            {
                items.Add(9, base.Res2Str("indoor_temp_sensor_alarm"));
            }
            if ((data[addr] & 4) > 0)
            {
                items.Add(10, base.Res2Str("defrost_temper_sensor_alarm"));
            }
            if ((data[addr] & 8) > 0)
            {
                items.Add(11, base.Res2Str("alarm_high_temper"));
            }
            if ((data[addr] & 0x10) > 0)
            {
                items.Add(12, base.Res2Str("alarm_low_temper"));
            }
            if ((data[addr] & 0x20) > 0)
            {
                items.Add(13, base.Res2Str("lp_unstable"));
            }
            if ((data[addr] & 0x40) > 0)
            {
                items.Add(14, base.Res2Str("dp_fan"));
            }
            if ((data[addr] & 0x80) > 0)
            {
                items.Add(15, base.Res2Str("be_confined"));
            }
            return items.Count<KeyValuePair<int, string>>();
        }

        /// <summary>
        /// Builds the change-log text for a written setting, chosen by its address; unlisted
        /// addresses, and listed ones whose value has no case, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the value and its unit are shown as given, for example
                // "name changed : 5.0℃" style text.
                case 200:
                case 0xc9:
                case 0xe3:
                case 0xe4:
                case 230:
                case 0xe7:
                case 0xea:
                case 0xeb:
                case 0xec:
                case 280:
                case 0x119:
                case 0x11a:
                case 0x11b:
                case 0x11c:
                case 0x11d:
                case 0x11e:
                case 0x11f:
                case 0x120:
                case 0x121:
                case 290:
                case 0x123:
                case 0x124:
                case 0x125:
                case 0x126:
                case 0x127:
                case 0x128:
                case 0x129:
                case 0x12a:
                    result = string.Format("{0} {1} : {2}{3}", new object[] { itemName, base.Res2Str("changed"), value, itemUnit });
                    break;

                // For these settings a value of 0 means the function is switched off, so the text
                // says unused instead of "0".
                case 0xca:
                case 0xcb:
                case 0xcc:
                case 0xd0:
                case 0xd8:
                case 0xd9:
                case 0xda:
                case 0xdb:
                case 220:
                case 0xdd:
                case 0xde:
                case 0xdf:
                case 0xe8:
                case 0xe9:
                case 0xef:
                case 0x106:
                case 0x107:
                case 0x108:
                    // The values are doubles compared with exact equality, so these branches match
                    // only when callers pass whole numbers.
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", new object[] { itemName, base.Res2Str("changed"), value, itemUnit });
                    }
                    break;

                case 0xcd:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("auto"));
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("mixing"));
                    }
                    break;

                // Here 0 means unused and -1 selects the LP mode; any other value is shown with
                // its unit.
                case 210:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else if (value == -1.0)
                    {
                        result = string.Format("{0} {1} : LP", itemName, base.Res2Str("changed"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", new object[] { itemName, base.Res2Str("changed"), value, itemUnit });
                    }
                    break;

                case 0xe0:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("heater"));
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("natural"));
                    }
                    else if (value == 3.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("hotgas"));
                    }
                    break;

                case 0xe1:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("cycle"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("temper"));
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("cycle_temp"));
                    }
                    else if (value == 3.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("comp_run_time"));
                    }
                    else if (value == 4.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("input"));
                    }
                    else if (value == 5.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("time"));
                    }
                    else if (value == 6.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("time_temp"));
                    }
                    break;

                case 0xe2:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("time"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("temper"));
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("time_temp"));
                    }
                    else if (value == 3.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("input"));
                    }
                    break;

                case 0xe5:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("used"));
                    }
                    break;

                // Uses the same -501 unused marker that UpdateUIForControllerItem checks for the
                // high and low limits.
                case 0xed:
                case 0xee:
                    if (value == -501.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("unused"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", new object[] { itemName, base.Res2Str("changed"), value, itemUnit });
                    }
                    break;

                case 0x109:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("stop_whole_system"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("indivisual_stop"));
                    }
                    break;

                // Maps the selector 0, 1, 2 to 32, 64 and 128 followed by the count word; value 1
                // gives "name changed : 64" plus that word.
                case 0x10a:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : 32{2}", itemName, base.Res2Str("changed"), base.Res2Str("count"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : 64{2}", itemName, base.Res2Str("changed"), base.Res2Str("count"));
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : 128{2}", itemName, base.Res2Str("changed"), base.Res2Str("count"));
                    }
                    break;

                case 0x116:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("door"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("dp_fan"));
                    }
                    break;

                case 0x117:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("stop"));
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("run"));
                    }
                    break;

                // Unlike the other selector cases, every non-zero value here falls into the
                // output-off text.
                case 0xd1:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("normal_control"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), base.Res2Str("output_off"));
                    }
                    break;

                // Maps values 0 to 8 to fixed short codes written as literals, not resource
                // strings; 9 and above leave the result empty.
                case 0xd3:
                case 0xd4:
                case 0xd5:
                case 0xd6:
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "OP");
                    }
                    else if (value == 1.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "INT");
                    }
                    else if (value == 2.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "OC");
                    }
                    else if (value == 3.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "RP");
                    }
                    else if (value == 4.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "DEF");
                    }
                    else if (value == 5.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "RM");
                    }
                    else if (value == 6.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "LOCK");
                    }
                    else if (value == 7.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "DOOR");
                    }
                    else if (value == 8.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, base.Res2Str("changed"), "DPF");
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Running when bit 0 of the low byte (addr + 1) of the word at address 0xf4 is set, the
        /// same word RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(0xf4);
            return ((data[addr + 1] & 1) > 0);
        }

        /// <summary>
        /// Any non-zero byte in the alarm word at 0xf5 counts as a warning, which matches
        /// CheckWarningData returning a count above zero.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(0xf5);
            return ((data[addr] > 0) || (data[addr + 1] > 0));
        }

        /// <summary>
        /// Adds up to two export records: a reading record only while connected, and a run-status
        /// record every time.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData dt01 = new ICTData();
                dt01.EQPCode = ICTData.EQPCODE.ES01;
                dt01.EQPName = controller.Name;
                dt01.EQPNo = $"{controller.ConverterID}-{controller.ID}";
                // Readings are tenths of a degree, so a stored 235 becomes "23.5"; Val1 is taken
                // from recent_data[0x37], the same reading TrendDataLogging uses, and Val2 from
                // recent_data[0].
                dt01.Val1 = $"{((double) controller.recent_data[0x37]) * 0.1:F1}";
                dt01.Val2 = $"{((double) controller.recent_data[0]) * 0.1:F1}";
                dt01.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only when the key exists; InitAdditionalData seeds it
                // with an empty string.
                if (controller.additional_List.ContainsKey("stall_type"))
                {
                    dt01.StallTypeCode = (string) controller.additional_List["stall_type"];
                }
                list.Add(dt01);
            }
            ICTData dt = new ICTData();
            dt.EQPCode = ICTData.EQPCODE.EC08;
            dt.EQPName = controller.Name;
            dt.EQPNo = $"{controller.ConverterID}-{controller.ID}";
            // "1" only when the controller is both connected and running; a disconnected
            // controller is reported as "0" even if it was last seen running.
            dt.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            dt.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
            {
                dt.StallTypeCode = (string) controller.additional_List["stall_type"];
            }
            list.Add(dt);
        }

        /// <summary>
        /// Seeds the only additional key this model knows so that exports and GetAdditionalData
        /// find it present.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the supplied data; any other key is still stored, but with a
        /// null value, replacing what was there.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            string str = key;
            if (str != null)
            {
                if (str == "stall_type")
                {
                    value = data;
                }
            }
            if (controller.additional_List.ContainsKey(key))
            {
                controller.additional_List[key] = value;
            }
            else
            {
                controller.additional_List.Add(key, value);
            }
        }

        /// <summary>
        /// Returns the stored stall type as a string; unknown or missing keys give an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                string str = key;
                if (str != null)
                {
                    if (str == "stall_type")
                    {
                        return (string) data;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends the PC's local time to the controller as a multi-register write starting at
        /// address 0xf6.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Seven values in this order: hour, minute, second, weekday from DayOfWeekToInt, day,
            // month, and the year minus 0x7d0 (2000), which leaves the two-digit year.
            byte[] btData = GetFC16Packet(controller.ID, 0xf6, new int[] { now.Hour, now.Minute, now.Second, this.DayOfWeekToInt(now.DayOfWeek), now.Day, now.Month, now.Year - 0x7d0 });
            // When no packet is built, no command is queued and the controller keeps its clock.
            if (btData != null)
            {
                XProtocolManager.Instance().SetCommandForController(controller, btData, btData.Length);
            }
        }

        /// <summary>
        /// Folds the current reading (recent_data[0x37] in tenths) into running statistics in slot
        /// 0; the first sample seeds max, min and sum so they never compare against stale values.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = ((double) controller.recent_data[0x37]) * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                {
                    controller.loggingDataForStatus[0].max = value;
                }
                if (value < controller.loggingDataForStatus[0].min)
                {
                    controller.loggingDataForStatus[0].min = value;
                }
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count is increased after updating the other fields, so count == 0 above reliably
            // marks the first sample; samples 21.0 and 24.0 leave min 21.0, max 24.0, sum 45.0,
            // count 2.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the statistics gathered by TrendDataLogging into one trend entry keyed 0xff, then
        /// resets the buffer and the logging start time for the next period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);
            // With no samples no entry is added, so the returned list is empty for that period.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The mean is sum divided by count, rounded to one decimal; the samples 21.0 and
                // 24.0 give 22.5, and the current recent_data[0] value in tenths is stored beside
                // max, avg and min.
                avg = ((double) controller.loggingDataForStatus[0].sum) / ((double) controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                items.AddTrendItem(0xff, max, avg, min, ((double) controller.recent_data[0]) * 0.1, true);
            }
            // Clearing happens even when no entry was added, so every call starts a fresh period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws one controller block at column datum and then moves datum two columns right so the
        /// next controller's block sits beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                // The move happens only after both steps succeed, so on failure datum is left
                // unchanged and the method returns false.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// One group with a single temperature entry split into setting and measure, both read from
        /// the 0xff series and told apart only by the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            return new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] { new ExcelTrenditems(base.Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(base.Res2Str("setting"), 0xff, true), new ExcelTrenditem(base.Res2Str("measure"), 0xff, false) }) });
        }

        /// <summary>
        /// Reports one trend item, the temperature, and returns the count 1, or -1 when the list is
        /// null; the list is cleared first.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
            {
                return -1;
            }
            items.Clear();
            items.Add(base.Res2Str("temper"));
            return items.Count<string>();
        }

        /// <summary>
        /// Index 0 maps to 0xff, the key used for this model's log series; any other index gives
        /// 0xffff, which no item here uses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xffff;
            if (index == 0)
            {
                addr = 0xff;
            }
            return addr;
        }

        /// <summary>
        /// Volatile so the unlocked read in Instance() sees a fully built object once another
        /// thread has stored it.
        /// </summary>
        private static volatile PT_UC1CycleSepZallenixV100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to guard creation of the singleton.
        /// </summary>
        private static object syncRoot = new object();
    }
}
