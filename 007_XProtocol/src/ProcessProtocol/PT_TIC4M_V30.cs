/*
 * Adapts one controller model to the shared process-protocol interface. It decodes run and alarm
 * bits and two 16-bit readings from received data, keeps running min/max/sum statistics for two
 * trend values, and renders those values as Excel daily-report columns, printed log pages, list
 * items and change-log text. One shared instance is handed out by Instance. TrendDataLogging adds
 * to controller.loggingDataForStatus slots 0 and 1 on each call, and SummaryTrendData turns those
 * slots into averaged TrendLogItems and then clears them, so each period needs its logging calls
 * before its single summary call. The report addresses 0x00D1 and 0x00D2 link the trend, Excel,
 * print and UI paths.
 */
using System;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Linq;
using System.Drawing;
using System.Windows;
using Common;
using XControls;
using System.Collections.Generic;
using Util;
using Common.ExcelDraw;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton fields, so every controller of this model can share the
    /// one instance.
    /// </summary>
    class PT_TIC4M_V30 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a fully constructed instance written inside the lock visible to threads
        /// that read it without taking the lock.
        /// </summary>
        private static volatile PT_TIC4M_V30 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking, so calls after the first return without locking.
        /// </summary>
        public static PT_TIC4M_V30 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check is needed because two threads can both pass the outer null
                    // test; only the first one to get the lock constructs the instance.
                    if (_instance == null)
                        _instance = new PT_TIC4M_V30();
                }
            }
            return _instance;
        }

        #region IProcessProtocolData 멤버

        /// <summary>
        /// Rebuilds items with one entry for each set alarm bit, keyed 0 to 8, and returns how many
        /// were found, or -1 when items is null. For example, if the byte at nPos+1 is 0x05 and bit
        /// 0 of the byte at nPos is clear, keys 0 and 2 are added and 2 is returned.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first lets the caller reuse the same dictionary; without it, Add would
            // throw on a key left from an earlier call.
            items.Clear();
            int nPos = CalAddress.mGetConverterAddressPos(0xE1);	// normal_status
            // The byte at nPos+1 holds eight alarm flags, one per bit, mapped in order to keys 0
            // to 7.
            if ((data[nPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("fan_alarm"));
            if ((data[nPos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[nPos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("heater_alarm"));
            if ((data[nPos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("defrost_alarm"));
            if ((data[nPos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[nPos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[nPos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("reserved_temper") + Res2Str("sensor_alarm"));
            if ((data[nPos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));
            // Only bit 0 of the byte at nPos is decoded, as the ninth alarm.
            if ((data[nPos] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the byte after the position returned for address 0xE0, the same
            // address RunControl writes to.
            int nPos = CalAddress.mGetConverterAddressPos(0xE0);	// normal_status

            return (data[nPos + 1] & 0x01) > 0;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(0xE1);	// normal_status

            // Reports a warning if any of the four bytes from the 0xE1 position is nonzero. This
            // covers more bits than CheckWarningData decodes, so a warning can be reported while
            // that method returns 0 items.
            return (data[nPos] > 0) || (data[nPos + 1] > 0) || (data[nPos + 2] > 0) || (data[nPos + 3] > 0);
        }

        /// <summary>
        /// Adds one sample of each trend value to the controller's logging slots. Raw readings are
        /// tenths of a unit, so a raw 235 is logged as 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tmp = (controller.recent_data[9] * 0.1);
            // The first sample seeds max, min and sum. Without it, the zero-initialised max or min
            // would be kept as a false extreme.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tmp;
                controller.loggingDataForStatus[0].min = tmp;
                controller.loggingDataForStatus[0].sum = tmp;
            }
            else
            {
                if (tmp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tmp;
                if (tmp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tmp;
                controller.loggingDataForStatus[0].sum += tmp;
            }
            controller.loggingDataForStatus[0].count++;

            tmp = (controller.recent_data[10] * 0.1);
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = tmp;
                controller.loggingDataForStatus[1].min = tmp;
                controller.loggingDataForStatus[1].sum = tmp;
            }
            else
            {
                if (tmp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = tmp;
                if (tmp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = tmp;
                controller.loggingDataForStatus[1].sum += tmp;
            }
            controller.loggingDataForStatus[1].count++;

        }

        /// <summary>
        /// Turns each slot with samples into one TrendLogItems entry holding max, average and min,
        /// each rounded to one decimal. For example, samples 23.4, 23.5 and 23.6 give sum 70.5 and
        /// count 3, so the average is 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for both slots. Each slot overwrites all three before they
            // are read, so nothing carries over.
            double max = 0;
            double min = 0;
            double sum = 0;

            TrendLogItems result = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The count is cast so the division is done in floating point.
                sum = controller.loggingDataForStatus[0].sum / (float)controller.loggingDataForStatus[0].count;
                sum = Math.Round(sum, 1);

                // Slot 0 also carries recent_data[28] scaled by 0.1 and a true flag; slot 1 passes
                // 0 and false. This pairing matches the extra setting column used for 0x00D1 in
                // the Excel template.
                result.AddTrendItem(0x00D1, max, sum, min, controller.recent_data[28] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                sum = controller.loggingDataForStatus[1].sum / (float)controller.loggingDataForStatus[1].count;
                sum = Math.Round(sum, 1);

                result.AddTrendItem(0x00D2, max, sum, min, 0, false);
            }
            // The buffer is cleared and the start time reset even when neither slot had samples,
            // so every summary starts a fresh period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Draws the header block, then the values, for this controller's three columns starting at
        /// column datum. It then advances datum by 3 so the next controller is placed to the right.
        /// Any exception returns false and leaves datum unchanged, because the increment runs only
        /// after both calls succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Declares two groups for export: temperature with a setting and a measured series,
            // both on 0x00D1, and defrost temperature on 0x00D2.
            ExcelTrendGroup result = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("temper"),
                        new ExcelTrenditem(Res2Str("setting"), 0x00D1, true),
                        new ExcelTrenditem(Res2Str("measure"), 0x00D1, false)
                ),
                new ExcelTrenditems(Res2Str("defrost_temper"), 0x00D2)
            );
            return result;
        }

        /// <summary>
        /// datum is a column index. Row 4 holds the controller name across columns datum to
        /// datum+2. Row 5 holds the group titles: temperature over datum and datum+1, defrost over
        /// datum+2. Row 6 holds the setting/measure/measure subheaders. Data rows run from 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int addr1 = 0;
            int addr2 = 0;
            string strMergeAddress = string.Empty;

            addr2 = datum + 2;
            strMergeAddress = ExcelCellBase.GetAddress(4, datum, 4, addr2);
            ws.Cells[strMergeAddress].Merge = true;
            SetExcelText(ws, strMergeAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            addr1 = datum;
            addr1++;
            strMergeAddress = ExcelCellBase.GetAddress(5, datum, 5, addr1);
            ws.Cells[strMergeAddress].Merge = true;
            SetExcelText(ws, strMergeAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Both ends become datum+2, so this merge covers a single cell for the defrost title.
            addr2 = addr1 + 1;
            addr1 = addr2;
            strMergeAddress = ExcelCellBase.GetAddress(5, addr2, 5, addr1);
            ws.Cells[strMergeAddress].Merge = true;
            SetExcelText(ws, strMergeAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            addr1 = datum;
            strMergeAddress = ExcelCellBase.GetAddress(6, addr1);
            SetExcelText(ws, strMergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // addr1 is used here as a column number, giving each of the three data columns the
            // same width.
            ws.Column(addr1).Width = 6.63;

            addr1++;
            strMergeAddress = ExcelCellBase.GetAddress(6, addr1);
            SetExcelText(ws, strMergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(addr1).Width = 6.63;

            addr1++;
            strMergeAddress = ExcelCellBase.GetAddress(6, addr1);
            SetExcelText(ws, strMergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(addr1).Width = 6.63;

            addr2 = datum + 2;
            // Passes the four corner cells of the block, from row 4 to the last data row across
            // the three columns, for the outer border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, addr2),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, addr2), ExcelBorderStyle.Thin);

            addr2 = datum + 2;
            strMergeAddress = ExcelCellBase.GetAddress(5, datum, 5, addr2);
            ws.Cells[strMergeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strMergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addr1 = datum;
            addr1 += 2;
            strMergeAddress = ExcelCellBase.GetAddress(6, datum, 6, addr1);
            ws.Cells[strMergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addr1 = datum;
            addr2 = addr1 + 1;
            addr1 = addr2;
            // A dotted left edge on column datum+1 from row 6 down separates the setting and
            // measured temperature columns.
            strMergeAddress = ExcelCellBase.GetAddress(6, addr2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, addr1);
            ws.Cells[strMergeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            addr1 = datum;
            addr1++;
            // A thin right edge on column datum+1 from row 5 down separates the temperature group
            // from the defrost column.
            strMergeAddress = ExcelCellBase.GetAddress(5, addr1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, addr1);
            ws.Cells[strMergeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            addr2 = datum + 2;
            // Draws dotted lines between data rows. Stopping one row short puts lines under rows 7
            // to 5+count only, so the last row keeps the outer border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                strMergeAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, addr2);
                ws.Cells[strMergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows only; the header cells come from ExcelBaseLayoutForAirConV278Daily.
        /// Record i goes to row i+7.
        /// </summary>
        void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int addr1 = 0;
            string strMergeAddress = string.Empty;

            // addr1 is the measured-temperature column, one to the right of the setting column at
            // datum.
            addr1 = datum;
            addr1++;

            if (logValues.ContainsKey(0x00D1))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(0x00D1, out items))
                {
                    if (items != null)
                    {
                        // items is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT, so a shorter
                        // array throws. ExcelPrintData catches that and returns false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records with bSet false leave their row blank rather than printing a
                            // value.
                            if (items[i].bSet)
                            {
                                strMergeAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strMergeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                                strMergeAddress = ExcelCellBase.GetAddress(i + 7, addr1);
                                SetExcelText(ws, strMergeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the defrost column. Only the average is written there, since this group has
            // no setting column.
            datum += 2;
            if (logValues.ContainsKey(0x00D2))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(0x00D2, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                strMergeAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strMergeAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order of names here must match the indexes in GetTrendDataItemAddress: 0 is
        /// temperature, 1 is defrost temperature.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xFFFF.
            UInt16 result = 0xFFFF;
            switch(index)
            {
                case 0:     result = 0x00D1;        break;
                case 1:     result = 0x00D2;        break;
            }
            return result;
        }

		// 제어 메시지 구성
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the change-log text for a written setting. Addresses not listed in the switch
            // return an empty string.
            string result = String.Empty;
            switch(address)
            {
                case 0xE4:	// normal_settingtemper
                case 0xE5:	// normal_settingtempper_defrost
                case 0xE6:	// normal_settingtemper_defrost_auto
                case 0xE9:	// normal_defrost_signal_temper
                case 0xF1:	// normal_center_degrees
                case 0xF2:	// normal_center_degrees_rev
                case 0xFF:	// normal_alarm_comp
                case 0x100:	// normal_alarm_compstart
                case 0x101:	// normal_alarm_defrost
                case 0x102:	// normal_alarm_defrost_docktime
                case 0x103:	// normal_alarm_cbton
                case 0x10E: // reserved_
                    // Plain numeric settings always show value and unit. For example, value 23.5
                    // with unit ℃ gives the item name, the changed text, then ": 23.5℃".
                    result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xE7:	// normal_defrost_signal
                case 0xE8:	// normal_defrost_polling
                case 0xEA:	// normal_defrost_TC_ambient_temper
                case 0xEB:	// normal_defrost_TC_sensor_temper
                case 0xEC:
                case 0xED:	// normal_input_settingtemper2
                case 0xF3:
                case 0xF4:
                case 0xF5:	// normal_use_input_settingtemper
                    // For these addresses, 0 means the feature is off, so the unused text is shown
                    // instead of a number.
                    if (value == 0.0)
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xEE:	// normal_input_settingtemper_sensorrev2
                case 0xEF:	// normal_input_settingtemper_sensorrev2_use
                    // For these two addresses the unused text is shown at -50.1 or below. A value
                    // of -50.0 still prints as a number.
                    if (value <= -50.1)
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xF0:	// normal_heater_selectuse
                    // 0 shows OFF, 1 shows the heater text, and every other value shows the
                    // natural text.
                    if (value == 0)
                        result = String.Format("{0}  {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;
                case 0xF6:	// normal_degrees_mode
                    if (value == 0)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    break;
                case 0xF7:	// normal_signal_direction
                    if (value == 0)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm"));
                    break;
                case 0xF8: // normal_input_1
                case 0xF9: // normal_input_2
                    // Values 0 to 3 select fan, comp, heater or defrost; any other value shows the
                    // remote text.
                    if (value == 0)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    else if (value == 1)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                    else if (value == 2)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    break;
                case 0x104: // normal_defrost_auto
                    if (value == 0)
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else
                        result = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 0x10F: // reserved_end
                    // Only 0 shows unused; any nonzero value shows used.
                    if (value == 0)
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns -1, and the next two methods return null and false, for this model.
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
        /// 150 equals the printed columns: a 100-wide temperature group plus a 50-wide defrost
        /// column.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }

        /// <summary>
        /// Draws the header rows from y 70 downward: the name row is 30 high, then two 20-high
        /// header rows, so data starts at y 140. Column offsets mirror the Excel layout: setting at
        /// 0, measure at 50, defrost at 100.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetY = 70;

            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect( controller.Name, g, mControllerNameFont, leftOffset, offsetY, pageWidth, 30, mSFAlignmentCenter);
            offsetY += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offsetY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, offsetY, 50, 20, mSFAlignmentCenter);

            offsetY += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, offsetY, 50, 20, mSFAlignmentCenter);

            offsetY += 20;

            int offsetY_log = offsetY;

            // The temperature series is drawn with true and the defrost series with false,
            // matching the true and false flags passed for each series in SummaryTrendData.
            PrintLogDataItem(g, 0x00D1, logValues, leftOffset, offsetY, true, PageNo);

            PrintLogDataItem(g, 0x00D2, logValues, leftOffset + 100, offsetY, false, PageNo);
        }
		
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a ready view.
            BaseDetailView dialog = new DV_TIC4M_V30(controller, controller.Name);
            dialog.InitializeUI();
            return dialog;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Shows the two reading labels with "-" placeholders. UpdateUIForControllerItem later
            // replaces the placeholders with values.
            ControllerItem item = new ControllerItem(
                                controller.ConverterID,
                                controller.ID,
                                controller.Name,
                                Res2Str("temper"),
                                "-",
                                Res2Str("defrost_temper"),
                                "-",
                                "",
                                "-",
                                "",
                                "",
                                2, false, false, false);
            return item;
        }
        /// <summary>
        /// Only resets the item's data when no reply arrives; the controller itself is left
        /// unchanged.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];

            // The cast to Int16 reads the value as signed, and the reading is in tenths. For
            // example, raw 0xFFDD becomes -35 and displays as -3.5℃.
            Int16 nValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 0x00D1));
            item.Value1Current = String.Format("{0:F1}℃", nValue * 0.1);
            nValue = (Int16)(CalAddress.mGetConverterAddrToInt16(packet, 0x00D2));
            item.Value2Current = String.Format("{0:F1}℃", nValue * 0.1);
            // Running and warning state come from the controller. Connected is set true because a
            // packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance; this class adds nothing
            // model-specific.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to address 0xE0, the same address CheckControllerIsRunning reads its running
            // bit from.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xE0, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }
        #endregion IProcessProtocolData 멤버
    }
}
