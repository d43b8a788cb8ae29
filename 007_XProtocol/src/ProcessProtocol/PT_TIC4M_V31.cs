/*
 * Interprets the register data of one controller type for the monitoring program. It decodes alarm
 * and run bits from a converter packet, gathers two temperature readings into trend summaries, and
 * turns setting changes into log text. It also shows the same two temperatures in an Excel daily
 * report, a printed page, a list item and a detail view. Instance() hands out one shared object,
 * and all per-controller state lives on the Controller passed in, not on this class.
 * TrendDataLogging must run for each sample before SummaryTrendData, which reads the running
 * totals and then clears them to start the next window.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    internal class PT_TIC4M_V31 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The shared instance is volatile so that a thread reading it outside the lock sees a
        /// fully built object once another thread has assigned it.
        /// </summary>
        private static volatile PT_TIC4M_V31 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static PT_TIC4M_V31 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TIC4M_V31();
                }
            }
            return _instance;
        }

        #region IProcessProtocolData 멤버

        /// <summary>
        /// Fills items with one localized alarm text per set bit, keyed 0 to 8, and returns how
        /// many alarms are active, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the keys unique, since Dictionary.Add throws on a key already
            // present from an earlier call.
            items.Clear();

            // Each alarm bit is read relative to the position CalAddress gives for register 225 in
            // the packet. The second byte holds alarms 0 to 7, and the lowest bit of the first
            // byte holds alarm 8.
            int byte0Pos = CalAddress.mGetConverterAddressPos(225);

            // Example: a second byte of 0x05 sets bits 0x01 and 0x04, so keys 0 and 2 are added
            // and the method returns 2 if the first byte's low bit is clear.
            if ((data[byte0Pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("fan_alarm"));

            if ((data[byte0Pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));

            if ((data[byte0Pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("heater_alarm"));

            if ((data[byte0Pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("defrost_alarm"));

            if ((data[byte0Pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("indoor_temp_sensor_alarm"));

            if ((data[byte0Pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("defrost_temper_sensor_alarm"));

            if ((data[byte0Pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("reserved_temper") + Res2Str("sensor_alarm"));

            if ((data[byte0Pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            // Only bit 0x01 of the first byte is tested here; its other seven bits add no item.
            if((data[byte0Pos] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of the second byte at register 224's position, the same
        /// register that RunControl writes through TIC_RUN.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int byte0Pos = CalAddress.mGetConverterAddressPos(224);

            return (data[byte0Pos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes from register 225's position is non-zero.
        /// That covers every bit, not only the nine that CheckWarningData names, so this can return
        /// true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int byte0Pos = CalAddress.mGetConverterAddressPos(225);

            if (data[byte0Pos] > 0 || data[byte0Pos+1] > 0 || data[byte0Pos+2] > 0 || data[byte0Pos+3] > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one sample to the running max, min, sum and count kept on the controller. Slot 0
        /// holds recent_data[9] and slot 1 holds recent_data[10], each scaled by 0.1, so a raw 235
        /// becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp = controller.recent_data[9] * 0.1;

            // On the first sample of a window, count is 0, so max, min and sum are seeded with the
            // sample instead of being compared against stale values from the last window.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
				controller.loggingDataForStatus[0].min = temp;
				controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = temp;

				controller.loggingDataForStatus[0].sum += temp;
            }

            // Count is raised after the update for both branches, so the average SummaryTrendData
            // takes is sum over the number of samples actually added.
            controller.loggingDataForStatus[0].count++;


            temp = controller.recent_data[10] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temp;

                if (temp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temp;

                controller.loggingDataForStatus[1].sum += temp;
            }

            controller.loggingDataForStatus[1].count++;
        }


        /// <summary>
        /// Turns the accumulated window into trend items, one per slot that has samples, and then
        /// resets the window. Must follow at least one TrendDataLogging call for a slot to be
        /// reported.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0.0;
            double minValue = 0.0;
            double avgValue = 0.0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // A slot with count 0 is skipped, which also keeps the average below from dividing by
            // zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // Example: samples 23.4, 23.5 and 23.6 give sum 70.5 and count 3, so the average
                // is 23.5 after rounding to one decimal.
                avgValue = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // The temperature item also carries recent_data[28] scaled by 0.1 as its extra
                // value, while the defrost item below passes 0.0 and false instead.
                trendLogItems.AddTrendItem((ushort)AddressOfStatus.TIC_TEMP_SET, maxValue, avgValue, minValue, controller.recent_data[28]*0.1);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);

                avgValue = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);

                trendLogItems.AddTrendItem((ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE, maxValue, avgValue, minValue, 0.0, false);
            }

            // Clearing the buffer and stamping the time start a new window, so the next
            // TrendDataLogging call sees count 0 again.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }


        /// <summary>
        /// Writes one controller's three-column block into the daily report sheet, starting at
        /// column datum. On success it moves datum three columns right so the next controller's
        /// block sits beside this one.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
            
                ExcelPrintDataForAirConV278Daily(ws, datum, log);

                // datum advances only after both steps succeed. On any exception false is returned
                // and datum is left where it was.
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns: a temperature group with setting and measure entries that
        /// both read TIC_TEMP_SET and differ only by the flag, and a defrost temperature entry
        /// reading TIC_TEMP_DEFROST_MEASURE.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup res = new Common.ExcelDraw.ExcelTrendGroup(
                                                controller.Name,
                                                new Common.ExcelDraw.ExcelTrenditems[] { 
                                                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)AddressOfStatus.TIC_TEMP_SET, true),
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)AddressOfStatus.TIC_TEMP_SET, false)
                                                    }),
                                                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), (ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE)
                                                }
                                                );
   

            return res;
        }


        /// <summary>
        /// Draws the header and borders of one controller block. datum is the first column, not a
        /// row: for example, datum 3 merges C4:E4 for the name, C5:D5 for temperature and E5 for
        /// defrost temperature, and puts the setting and measure labels in C6, D6 and E6.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int y = 0;
            string baseAddress = string.Empty;

            y = datum+2;
            // GetAddress takes row then column, so this merges row 4 across columns datum to
            // datum+2 for the controller name.
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[baseAddress].Merge = true;
            SetExcelText(ws, baseAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);


            y = datum;
            // ++y inside the call makes y datum+1, so the temperature title spans the first two
            // columns of the block in row 5.
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, ++y);
            ws.Cells[baseAddress].Merge = true;
            SetExcelText(ws, baseAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // y is now datum+2, so this merged range is the single cell over the defrost column.
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum + 2, 5, ++y);
            ws.Cells[baseAddress].Merge = true;
            SetExcelText(ws, baseAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));



            y = datum;
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, baseAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));

            // Here y is a column index, so each of the three block columns gets the same width as
            // its label is written.
            ws.Column(y).Width = 6.63;

            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, baseAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(y).Width = 6.63;

            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, baseAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(y).Width = 6.63;

            y = datum + 2;

            // The outer thin border runs from row 4 to the last record row, 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's three columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, y), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            y = datum + 2;
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[baseAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[baseAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            y = datum;
            y += 2;

            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[baseAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            y = datum;
            // A dotted left edge on column datum+1 from row 6 down splits the setting column from
            // the measure column.
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[baseAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            y = datum;
            // A thin right edge on column datum+1 from row 5 down sets off the temperature pair
            // from the defrost column.
            baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, ++y, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[baseAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            y = datum + 2;
            // Records sit in rows 7 onward, one per record. Dotted bottoms are drawn for all but
            // the last, whose bottom is already drawn by the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[baseAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of one block. For each record whose bSet is true, it writes the
        /// setting guide into column datum and the average into datum+1 for the temperature, and
        /// the average into datum+2 for defrost. Records with bSet false leave their cells empty.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int y = 0;
            string baseAddress = string.Empty;

            y = datum;

            // y becomes the measure column, next to the setting column at datum.
            ++y;

            LogValue[] value = null;

            if (logValues.ContainsKey((ushort)AddressOfStatus.TIC_TEMP_SET))
            {
                value = null;
                if (logValues.TryGetValue((ushort)AddressOfStatus.TIC_TEMP_SET, out value))
                {
                    if (value != null)
                    {
                        // Each stored array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, as the loop indexes that many without a length check. A shorter
                        // array throws, and ExcelPrintData then returns false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                // Record i goes to row i+7, the first row under the labels that
                                // the layout method put in row 6.
                                baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, baseAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].guide);

                                baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, baseAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }


            // This only moves the local copy to the defrost column; the caller's datum is advanced
            // separately in ExcelPrintData.
            datum += 2;

            if (logValues.ContainsKey((ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE))
            {
                value = null;
                if (logValues.TryGetValue((ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                baseAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, baseAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Fills items with the two trend names and returns 2, or -1 when items is null. List index
        /// 0 is temperature and index 1 is defrost temperature, the same order
        /// GetTrendDataItemAddress maps to addresses.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count;
        }

        // 메인 차트에서 구간 조회 요청을 보내기 위한 인덱스에 일치하는 데이터 주소 조회
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0: address = (ushort)AddressOfStatus.TIC_TEMP_SET; break;
                case 1: address = (ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE; break;
            }

            return address;
        }




        /// <summary>
        /// Builds the log line for a setting change from the item name, the localized word for
        /// changed and the new value. The wording depends on the register address, and an address
        /// matched by no case returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControlling = string.Empty;

            switch (address)
            {
				// These settings are logged as the plain value followed by the unit, for example 5
				// with unit min giving the name, changed, then 5min.
				case (ushort)AddressOfSetting.TIC_COMP_RUN_MINIMUM_TIME:
                case (ushort)AddressOfSetting.TIC_COMP_STOP_MINIMUM_TIME:
                case (ushort)AddressOfSetting.TIC_COMP_MAX_RUN_TIME:
                case (ushort)AddressOfSetting.TIC_FAN_DELAY_TIME:
                case (ushort)AddressOfSetting.TIC_FAN_ALARM_DETECT_TIME:
                case (ushort)AddressOfSetting.TIC_MODE_CH_DELAY_TIME:
                case (ushort)AddressOfSetting.TIC_BX_ONTIME:
                case (ushort)AddressOfSetting.TIC_BX_OFFTIME:
                case (ushort)AddressOfSetting.TIC_TEMP_SET:
                case (ushort)AddressOfSetting.TIC_ADJUST_TEMP:
                case (ushort)AddressOfSetting.TIC_DEFROST_IMMEDIATELY:
                case (ushort)AddressOfSetting.TIC_OVERHEAT:
                    strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
			
                // For these registers a value of 0 is logged as unused instead of a number.
                case 231:
                case 232:
                case 234:
                case 235:
                case 236:
                case 237:
                case 243:
                case 244:
                case 245:
                    {
                        if (value == 0)
                            strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_DEFROST_ON_TEMP:
				case (ushort)AddressOfSetting.TIC_DEFROST_OFF_TEMP:
                    {
                        // Defrost on and off temperatures at or below -50.1 are logged as unused.
                        // For example, -50.1 reads unused while -50 is shown with its unit.
                        if (value <= -50.1)
                            strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_DEFROST_TYPE:
                    {
                        // 0 reads OFF, 1 reads heater, and any other value, 2 or higher or
                        // negative, falls through to natural.
                        if (value == 0)
                            strControlling = string.Format("{0}  {1} : OFF", itemName, Res2Str("changed"));
                        else if (value == 1)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_FIRST_FAN_RUN_SELECT:
                    {
                        if (value == 0)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_DEFROST_FAN_ONOFF:
                    {
                        if (value == 0)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        else
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm"));
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_RESERVED_SENSOR_USE:
                case (ushort)AddressOfSetting.TIC_HT_OPERATION_TYPE:
                    {
                        // Values 0 to 3 name fan, comp, heater and defrost. Anything else,
                        // including 4 or a negative value, reads remote.
                        if (value == 0)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                        else if (value == 1)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                        else if (value == 2)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 3)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        else
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_PASSWARD4M_HIGH_LOW:
                    {
                        if (value == 0)
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));

                        else
                            strControlling = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;
				case (ushort)AddressOfSetting.TIC_COMP_ALARM_DATA:
                    {
                        if (value == 0)
                            strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
            }

            return strControlling;
        }

        /// <summary>
        /// Returns -1 for the polling count, null for the frame and false from CheckRecvData: this
        /// handler builds no polling frames of its own, and CheckRecvData reports false for every
        /// packet.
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
        /// The 150-unit page width splits into three 50-unit columns in PrintLogData: setting from
        /// 0, measure from 50, and defrost from 100.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }

        /// <summary>
        /// Prints one controller's page in stacked bands: the name 30 high at top 70, group titles
        /// at 100, column labels at 120, and the log values from 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
			int printingTop=70;

			int printWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, printingTop, printWidth, 30, mSFAlignmentCenter);
            printingTop += 30;

            // The temperature title spans printWidth minus 50, which is 100, over the setting and
            // measure columns, and the defrost title takes the last 50.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, printingTop, printWidth - 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + (printWidth - 50), printingTop, 50, 20, mSFAlignmentCenter);

            printingTop += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, printingTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, printingTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (printWidth - 50), printingTop, 50, 20, mSFAlignmentCenter);

            printingTop += 20;
            int floatingTop;
            floatingTop = printingTop;

            // The temperature values start at the left edge with flag true and the defrost values
            // at offset 100 with flag false, lining up under the labels drawn above.
            PrintLogDataItem(g, (ushort)AddressOfStatus.TIC_TEMP_SET, logValues, leftOffset, printingTop, true, PageNo);
            PrintLogDataItem(g, (ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE, logValues, leftOffset + (printWidth - 50), printingTop, false, PageNo);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_TIC4M_V31(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the list entry with temperature and defrost temperature as its two value slots.
        /// Both show "-" until UpdateUIForControllerItem writes readings into them.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                Res2Str("temper"), "-",
                Res2Str("defrost_temper"), "-", "", "-", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads both status registers as signed 16-bit values and shows them in tenths of a
        /// degree. For example, raw 235 shows 23.5℃ and raw -52 shows -5.2℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            Int16 temp;


            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, (ushort)AddressOfStatus.TIC_TEMP_SET);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, (ushort)AddressOfStatus.TIC_TEMP_DEFROST_MEASURE);
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);

            // Run and warning flags are copied from the controller rather than decoded from this
            // packet, so they reflect whatever the controller last stored.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes the run state to the TIC_RUN register, 224, the register whose bit 0x01
        /// CheckControllerIsRunning reads. Run and Stop are the labels passed for the true and
        /// false states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)AddressOfSetting.TIC_RUN, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        #endregion

        // Register addresses this handler names. The values are the registers DV_TIC4M_V31 reads
        // and writes (status 209/210, run bit in 224, settings 228 to 271), grouped as the
        // TIC4MCOOLMAX_V110 handler groups the same registers; the plainly formatted settings
        // other than the set temperature take the plain registers in address order.
        private enum AddressOfStatus : ushort
        {
            TIC_TEMP_SET = 209,
            TIC_TEMP_DEFROST_MEASURE = 210
        }

        private enum AddressOfSetting : ushort
        {
            /// <summary>
            /// TIC_RUN shares register 224 with the running bit that CheckControllerIsRunning
            /// reads.
            /// </summary>
            TIC_RUN = 224,
            TIC_TEMP_SET = 228,
            TIC_COMP_RUN_MINIMUM_TIME = 229,
            TIC_COMP_STOP_MINIMUM_TIME = 230,
            TIC_COMP_MAX_RUN_TIME = 233,
            TIC_DEFROST_ON_TEMP = 238,
            TIC_DEFROST_OFF_TEMP = 239,
            TIC_DEFROST_TYPE = 240,
            TIC_FAN_DELAY_TIME = 241,
            TIC_FAN_ALARM_DETECT_TIME = 242,
            TIC_FIRST_FAN_RUN_SELECT = 246,
            TIC_DEFROST_FAN_ONOFF = 247,
            TIC_RESERVED_SENSOR_USE = 248,
            TIC_HT_OPERATION_TYPE = 249,
            TIC_MODE_CH_DELAY_TIME = 255,
            TIC_BX_ONTIME = 256,
            TIC_BX_OFFTIME = 257,
            TIC_ADJUST_TEMP = 258,
            TIC_DEFROST_IMMEDIATELY = 259,
            TIC_PASSWARD4M_HIGH_LOW = 260,
            TIC_OVERHEAT = 270,
            TIC_COMP_ALARM_DATA = 271
        }
    }
}
