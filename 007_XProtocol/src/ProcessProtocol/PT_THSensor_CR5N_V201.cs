/*
 * Maps one temperature/humidity sensor model to the program's generic process-protocol interface:
 * it turns a 16-bit warning word into alarm texts, collects trend statistics, writes daily Excel
 * and printed reports, and fills UI items from raw packets. Only one shared instance exists,
 * created through Instance(). Temperature and humidity use the fixed trend addresses 200 and 201
 * in the trend, Excel and print paths. Per-controller state is kept on the Controller itself: the
 * additional_List values (alarm delays, MadeWarning, alarm_board) and a WarningDelay timer
 * dictionary in tempVariableList, which CheckWarningData and CheckDelayOverWarning share on every
 * received packet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;

using Util;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_THSensor_CR5N_V201 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created singleton; volatile keeps other threads from seeing a half-constructed
        /// instance during the double-checked lock below.
        /// </summary>
        private static volatile PT_THSensor_CR5N_V201 _instance = null;
        private static object syncRoot = new Object();
        public static PT_THSensor_CR5N_V201 Instance()
        {
            // The first check skips the lock once the instance exists. The second check inside the
            // lock stops two threads that both passed the first check from each creating an
            // instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_THSensor_CR5N_V201();
                }
            }
            return _instance;
        }

        /*****************************************************************************************/
        //#############################  common interface   ######################################
        /*****************************************************************************************/
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRtn = string.Empty;

            // Settings addresses 202 to 207 always produce a "changed" line with value and unit.
            // Address 0 produces text only for the four alarm delay names. Any other address, or
            // address 0 with another name, returns the empty string.
            switch (address)
            {
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                    strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0:             //때로는 delay로 0이 올라온다.
                    if (itemName == "Delay_Low_Temp" ||
                        itemName == "Delay_High_Temp" ||
                        itemName == "Delay_Low_Humi" ||
                        itemName == "Delay_High_Humi")
                    {
                        string strAlarmType = "";

                        switch (itemName)
                        {
                            case "Delay_Low_Temp":
                                strAlarmType = Res2Str("alarm_low_temper");
                                break;
                            case "Delay_High_Temp":
                                strAlarmType = Res2Str("alarm_high_temper");
                                break;
                            case "Delay_Low_Humi":
                                strAlarmType = Res2Str("low_humi_alarm");
                                break;
                            case "Delay_High_Humi":
                                strAlarmType = Res2Str("high_humi_alarm");
                                break;
                        }

                        // A delay of 0 is reported as "unused" rather than as a number, because a
                        // zero delay turns off the delay check in CheckDelayOverWarning.
                        if (value == 0)
                        {
                            strRtn = string.Format("{0} {1} : {2}", strAlarmType, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strRtn = string.Format("{0} {1} : {2}{3}", strAlarmType, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
            }

            return strRtn;
        }

        /// <summary>
        /// Fills items with the alarms to show, keyed by bit number, and returns their count, or -1
        /// when items is null. Temperature and humidity limit alarms are held back until they have
        /// stayed on for their configured delay in seconds. The bits actually reported are saved as
        /// MadeWarning, so an alarm already shown is not held back again.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            Dictionary<int, string> additionItems = new Dictionary<int, string>();
            Dictionary<int, string> temperHumiAlarmItems = new Dictionary<int, string>();

            // These keys are set to 0 by InitAdditionalData. A value of 0 means the alarm is
            // reported as soon as its bit is set.
            int Delay_Low_Temp = Convert.ToInt16(controller.additional_List["Delay_Low_Temp"]);
            int Delay_High_Temp = Convert.ToInt16(controller.additional_List["Delay_High_Temp"]);
            int Delay_Low_Humi = Convert.ToInt16(controller.additional_List["Delay_Low_Humi"]);
            int Delay_High_Humi = Convert.ToInt16(controller.additional_List["Delay_High_Humi"]);

            // The timer dictionary is stored on the controller so that when each alarm was first
            // seen survives from one packet to the next; it is created once on first use.
            Dictionary<int, DateTime> Delay_time_list;
            if (controller.tempVariableList.ContainsKey("WarningDelay"))
                Delay_time_list = (Dictionary<int, DateTime>)controller.tempVariableList["WarningDelay"];
            else
            {
                Delay_time_list = new Dictionary<int, DateTime>();
                controller.tempVariableList.Add("WarningDelay", Delay_time_list);
            }

            // Bits 0 and 1 (sensor faults) go into additionItems and are never delayed. Bits 2 to
            // 7 go into temperHumiAlarmItems, but only bits 2 to 5 have a delay check below.
            ushort warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);

            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 1) > 0)         //bit0 : 온도세서 이상에 의한 알람
                additionItems.Add(0, Res2Str("temper_sensor_alarm"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 2) > 0)         //bit1 : 습도센서 이상에 의한 알람
                additionItems.Add(1, Res2Str("humi_sensor_alarm"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 4) > 0)         //bit2 : 온도 low알람
                temperHumiAlarmItems.Add(2, Res2Str("alarm_low_temper"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 8) > 0)         //bit3 : 온도 high알람
                temperHumiAlarmItems.Add(3, Res2Str("alarm_high_temper"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 16) > 0)        //bit4 : 습도 low 알람
                temperHumiAlarmItems.Add(4, Res2Str("low_humi_alarm"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 32) > 0)        //bit5 : 습도 high 알람
                temperHumiAlarmItems.Add(5, Res2Str("high_humi_alarm"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 64) > 0)        //bit6 : 보조온도센서사용중
                temperHumiAlarmItems.Add(6, Res2Str("sub_temper_sensor"));
            if ((warnings_for_CONTROLLER_TH_HYGROTHERMOSTAT_CR5N & 128) > 0)       //bit7 : 사용하지 않는 센서연결됨(이상발생)
                temperHumiAlarmItems.Add(7, Res2Str("sensor_damaged"));

            int removeData;
            // Drops the timer of any alarm whose bit is no longer set, so an alarm that clears and
            // comes back starts its delay again from zero. The loop runs backwards so that
            // removing an entry does not shift the ElementAt indexes still to be visited. This
            // step uses the raw alarm set and must run before the delay checks remove suppressed
            // entries from it.
            for (int i = Delay_time_list.Count() - 1; i >= 0; --i)
            {
                removeData = Delay_time_list.ElementAt(i).Key;
                if (temperHumiAlarmItems.ContainsKey(removeData) == false)
                    Delay_time_list.Remove(removeData);
            }

            byte alarm_flag;
            byte beforeWarning = 0;
            byte MadeWarning = 0;

            // The stored value may be boxed as int or byte; going through ToString and int.Parse
            // reads either one.
            if (controller.additional_List.ContainsKey("MadeWarning"))
                beforeWarning = (byte)(int.Parse(controller.additional_List["MadeWarning"].ToString()));

            MadeWarning = beforeWarning;

            // Each call removes its alarm from temperHumiAlarmItems while that alarm is still
            // inside its delay. A call returns true only when its alarm bit is set and its delay
            // is above 0.
            bool removeAll = false;
            removeAll |= CheckDelayOverWarning(controller, Delay_Low_Temp, temperHumiAlarmItems, 2, Delay_time_list, beforeWarning);        //    bit2 : 온도 low알람
            removeAll |= CheckDelayOverWarning(controller, Delay_High_Temp, temperHumiAlarmItems, 3, Delay_time_list, beforeWarning);       //    bit3 : 온도 high알람
            removeAll |= CheckDelayOverWarning(controller, Delay_Low_Humi, temperHumiAlarmItems, 4, Delay_time_list, beforeWarning);        //    bit4 : 습도 low 알람
            removeAll |= CheckDelayOverWarning(controller, Delay_High_Humi, temperHumiAlarmItems, 5, Delay_time_list, beforeWarning);       //    bit5 : 습도 high 알람

            // When none of the four delayed alarms is both active and delay-enabled, no timer is
            // needed, so the whole timer list is emptied.
            if (removeAll == false)
            {
                Delay_time_list.Clear();
            }

            alarm_flag = 0;
            foreach (KeyValuePair<int, string> item in additionItems)                             //    bit0 : 온도세서 이상에 의한 알람 + //    bit1 : 습도센서 이상에 의한 알람
            {
                // Rebuilds a bitmask of the reported alarms. For example, sensor fault bit 0 plus
                // high-temperature bit 3 gives 1 | 8 = 9.
                byte key = (byte)(1 << item.Key);
                alarm_flag |= key;
                items.Add(item.Key, item.Value);
            }


            foreach (KeyValuePair<int, string> item in temperHumiAlarmItems)                    //    bit2 : 온도 low알람 + //    bit3 : 온도 high알람 + //    bit4 : 습도 low 알람 + //    bit5 : 습도 high 알람 + //    bit6 : 보조온도센서사용중 + //    bit7 : 사용하지 않는 센서연결됨(이상발생)
            {
                byte key = (byte)(1 << item.Key);
                alarm_flag |= key;
                items.Add(item.Key, item.Value);
            }


            // The new mask is saved and announced only when it differs from the previous one, so
            // unchanged alarm states cause no update on every packet.
            if (MadeWarning != alarm_flag)
            {
                controller.AddAdditionalList("MadeWarning", alarm_flag);

                XProtocolManager.Instance().SetupChangeAdditionalInfo(controller, "MadeWarning");
            }



            additionItems.Clear();
            temperHumiAlarmItems.Clear();

            return items.Count();
        }

        /// <summary>
        /// Decides for one alarm bit whether it may be reported now, editing Use_Delay and
        /// chkDelayList in place. For example, with WarningDelay 30 and bit 2 first seen at t=0,
        /// the time is recorded and the alarm removed. At t=10 it is still removed (10 &lt; 30).
        /// From t=30 on it stays in. Once bit 2 is in madeWarning, the check is skipped and the
        /// alarm stays reported.
        /// </summary>
        public bool CheckDelayOverWarning(Controller controller, int WarningDelay
            , Dictionary<int, string> Use_Delay/*실제 알람이 있긴 있는가*/, int CheckWarningKey
            , Dictionary<int, DateTime> chkDelayList, byte madeWarning)
        {
            bool bUsingDelay = Use_Delay.ContainsKey(CheckWarningKey);

            // A delay of 0 or less, or an alarm that is not currently set, returns false and
            // leaves the alarm set unchanged.
            if (WarningDelay > 0 && bUsingDelay)
            {
                DateTime recvTime = DateTime.Now;

                byte check_pointBit = (byte)(1 << CheckWarningKey);

                // Only alarms not yet reported are held back. An alarm already recorded in
                // MadeWarning passes straight through, even while its timer is young.
                if ((madeWarning & check_pointBit) == 0)
                {
                    if (chkDelayList.ContainsKey(CheckWarningKey))
                    {
                        TimeSpan diff_time = recvTime - chkDelayList[CheckWarningKey];
                        if (diff_time.TotalSeconds < WarningDelay)
                            Use_Delay.Remove(CheckWarningKey);
                    }
                    else
                    {
                        chkDelayList.Add(CheckWarningKey, recvTime);
                        Use_Delay.Remove(CheckWarningKey);
                    }
                }
            }
            else
                return false;

            return true;
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //온도센서와 습도센서는 상시 
            return true;
        }
        /// <summary>
        /// True when any alarm was last reported through MadeWarning (including delayed alarms that
        /// have passed their delay), or when a raw sensor-fault, sub-sensor or wrong-sensor bit is
        /// set. Raw limit bits 2 to 5 alone do not count, so an alarm still inside its delay does
        /// not make the controller show a warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data.Length < 20)
                return false;

            byte MadeWarning = 0;

            if (controller.additional_List.ContainsKey("MadeWarning"))
                MadeWarning = (byte)(int.Parse(controller.additional_List["MadeWarning"].ToString()));

            ushort check_CONROLLER_TH_HYGROTHERMOSTAT_CR5N = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if ((MadeWarning > 0) ||
                ((check_CONROLLER_TH_HYGROTHERMOSTAT_CR5N & 1) > 0) ||           //bit0 : 온도세서 이상에 의한 알람
                ((check_CONROLLER_TH_HYGROTHERMOSTAT_CR5N & 2) > 0) ||           //bit1 : 습도센서 이상에 의한 알람
                ((check_CONROLLER_TH_HYGROTHERMOSTAT_CR5N & 64) > 0) ||           //bit6 : 보조온도센서사용중
                ((check_CONROLLER_TH_HYGROTHERMOSTAT_CR5N & 128) > 0))            //bit7 : 사용하지 않는 센서연결됨(이상발생)
                return true;
            else
                return false;
        }


        //#### 추세 데이터 로깅
        public void TrendDataLogging(Controller controller)
        {
            double convert;               //#### 종류 1(온도) 에 대한 처리

            // Bit 0 of recent_data[8] marks a temperature sensor fault. A faulty reading resets
            // the count to 0, so the next good reading restarts max, min and sum instead of mixing
            // with the earlier samples.
            if ((controller.recent_data[8] & 1) == 0)
            {
                // Raw readings are in tenths, for example 253 becomes 25.3 degrees.
                convert = (double)controller.recent_data[0] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = convert;
                    controller.loggingDataForStatus[0].min = convert;
                    controller.loggingDataForStatus[0].sum = convert;
                }
                else
                {
                    if (convert > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = convert;
                    if (convert < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = convert;
                    controller.loggingDataForStatus[0].sum += convert;
                }
                controller.loggingDataForStatus[0].count += 1;
            }
            else
                controller.loggingDataForStatus[0].count = 0;


            // Same steps for humidity, using bit 1 and recent_data[1], stored in slot 1.
            if ((controller.recent_data[8] & 2) == 0)
            {
                convert = (double)controller.recent_data[1] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = convert;
                    controller.loggingDataForStatus[1].min = convert;
                    controller.loggingDataForStatus[1].sum = convert;
                }
                else
                {
                    if (convert > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = convert;
                    if (convert < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = convert;
                    controller.loggingDataForStatus[1].sum += convert;
                }
                controller.loggingDataForStatus[1].count += 1;
            }
            else
                controller.loggingDataForStatus[1].count = 0;
        }

        //#### 데이터로깅요약
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double valueMax = 0;
            double valueMin = 0;
            double valueAvg = 0;
            TrendLogItems result = new TrendLogItems(controller);

            //#### 종류 1(온도) 에 대한 처리
            if (controller.loggingDataForStatus[0].count > 0)
            {
                valueMax = controller.loggingDataForStatus[0].max;
                valueMax = Math.Round(valueMax, 2);
                valueMin = controller.loggingDataForStatus[0].min;
                valueMin = Math.Round(valueMin, 2);
                valueAvg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                valueAvg = Math.Round(valueAvg, 2);

                result.AddTrendItem(200, valueMax, valueAvg, valueMin, 0, false);
            }


            if (controller.loggingDataForStatus[1].count > 0)
            {
                valueMax = controller.loggingDataForStatus[1].max;
                valueMax = Math.Round(valueMax, 2);
                valueMin = controller.loggingDataForStatus[1].min;
                valueMin = Math.Round(valueMin, 2);
                valueAvg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                valueAvg = Math.Round(valueAvg, 2);

                result.AddTrendItem(201, valueMax, valueAvg, valueMin, 0, false);
            }

            // Clearing the buffer and restarting the period time here means each call summarizes
            // only the samples taken since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        /// <summary>
        /// datum is the first worksheet column for this controller. Only on success does it move by
        /// 2, for the temperature and humidity columns. Any exception while drawing is caught and
        /// turned into a false return.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try{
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

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Column names and trend addresses here must match those used by SummaryTrendData and
            // GetTrendDataItemAddress (200 temperature, 201 humidity).
            ExcelTrendGroup excelGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
			{
				new ExcelTrenditems(Res2Str("temper"), 200),
				new ExcelTrenditems(Res2Str("humi"), 201)
			});

            return excelGroup;
        }
        /* private 함수 */
        private void ExcelBaseLayoutForTHSensorDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int iAlphabet;
            string s = string.Empty;

            // Row 4 holds the controller name merged over both columns. Rows 5 and 6 hold each
            // column's heading. Data rows start at row 7.
            iAlphabet = datum + 1;
            s = ExcelCellBase.GetAddress(4, datum, 4, iAlphabet);
            ws.Cells[s].Merge = true;
            SetExcelText(ws, s, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            iAlphabet = datum;
            s = ExcelCellBase.GetAddress(5, datum, 6, iAlphabet);
            ws.Cells[s].Merge = true;
            SetExcelText(ws, s, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(iAlphabet + 1).Width = 6.63;

            iAlphabet += 1;
            s = ExcelCellBase.GetAddress(5, iAlphabet, 6, iAlphabet); 
            ws.Cells[s].Merge = true;
            SetExcelText(ws, s, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));
            ws.Column(iAlphabet + 1).Width = 6.63;

            iAlphabet = datum + 1;
            // A medium frame runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is the row of the last data record.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iAlphabet), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iAlphabet), ExcelBorderStyle.Medium);

            iAlphabet = datum + 1;
            s = ExcelCellBase.GetAddress(5, datum, 6, iAlphabet);
            ws.Cells[s].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            s = ExcelCellBase.GetAddress(5, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            iAlphabet = System.Convert.ToChar(datum + 1);
            // Thin lines go under every data row except the last, whose bottom is already drawn by
            // the medium frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                s = ExcelCellBase.GetAddress(i + 7, datum, i + 7, iAlphabet);
                ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Writes record i of each channel to row i + 7, using the average only. Records whose bSet
        /// is false leave their cells blank. Each value array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter one throws, and ExcelPrintData turns
        /// that into a false return.
        /// </summary>
        private void ExcelPrintDataForTHSensorDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null)
                return;

            int iAlphabet;
            string s = string.Empty;

            iAlphabet = datum;

            LogValue[] values;
            if (logValues.ContainsKey(200))
            {
                values = null;
                if (logValues.TryGetValue(200, out values))
                {
                    if (values != null)                  //온도)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                s = ExcelCellBase.GetAddress(i + 7, iAlphabet); 
                                SetExcelText(ws, s, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Humidity goes in the column right after temperature, even when no temperature values
            // exist.
            iAlphabet += 1;
            if (logValues.ContainsKey(201))
            {
                values = null;
                if (logValues.TryGetValue(201, out values))//습도)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                s = ExcelCellBase.GetAddress(i + 7, iAlphabet);
                                SetExcelText(ws, s, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 200 (temperature) and 1 to 201 (humidity). Any other index returns
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort itemAddress = 0xFFFF;

            if (index == 0)
                itemAddress = 200;
            else if (index == 1)
                itemAddress = 201;

            return itemAddress;
        }


        /*****************************************************************************************/
        //#############################   polling   ###############################################
        /*****************************************************************************************/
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


        /*****************************************************************************************/
        //#############################   print & preview   #######################################
        /*****************************************************************************************/
        public int GetPrintPageWidth()
        {
            return 100;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The layout is a 30-high name row at y 70, then a 20-high heading row and a 20-high
            // "measure" row, so data starts at y 140.
            int iY = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, iY, width, 30, mSFAlignmentCenter);

            iY += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, iY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset+50, iY, 50, 20, mSFAlignmentCenter);
            iY += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, iY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, iY, 50, 20, mSFAlignmentCenter);
            iY += 20;

            int iOrgY = iY;
            bool bExtend = false;
            // bExtend is passed by value and is still false afterwards, so the humidity column
            // always starts 50 units to the right of the temperature column.
            PrintLogDataItem(g, 200, logValues, leftOffset, iY, bExtend, PageNo);     //온도
            leftOffset += ((bExtend) ? 100 : 50);
            bExtend = false;
            PrintLogDataItem(g, 201, logValues, leftOffset, iY, bExtend, PageNo);     //습도        
        }

        /*****************************************************************************************/
        //#############################   detail view   #########################################
        /*****************************************************************************************/
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to show.
            BaseDetailView ret = new DV_THSensorV201(controller, controller.Name);
            ret.InitializeUI();

            return ret;
        }


        /*****************************************************************************************/
        //#############################   etc   ####################################################
        /*****************************************************************************************/
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The dash placeholders appear until UpdateUIForControllerItem fills in the first
            // readings.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%",
                    "", "", "", "", 2, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads the live values straight from the packet, which must be at least 21 bytes long.
        /// Bit 0 and bit 1 of byte 20 flag temperature and humidity sensor faults; a flagged
        /// channel shows the alarm text instead of a number.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            var data = new byte[2];

            if ((packet[20] & 0x01) > 0)
            {
                item.Value1Current = Res2Str("sensor_alarm");
            }
            else
            {
                // The high byte comes first in the packet, so the two bytes are swapped into
                // little-endian order for BitConverter. For example, bytes FF F6 become -10, shown
                // as -1.0 degrees. Temperature is read signed and humidity unsigned.
                data[0] = packet[4];
                data[1] = packet[3];
                const double value1 = 0.1;
                var tmpValue = Convert.ToInt16(BitConverter.ToInt16(data, 0));
                item.Value1Current = string.Format("{0:F1}℃", tmpValue * value1);
            }

            if ((packet[20] & 0x02) > 0)
            {
                item.Value2Current = Res2Str("sensor_alarm");
            }
            else
            {
                data[0] = packet[6];
                data[1] = packet[5];
                const double value2 = 0.1;
                var tmpValue = Convert.ToUInt16(BitConverter.ToUInt16(data, 0));
                item.Value2Current = string.Format("{0:F1}%", tmpValue * value2);
            }

            // Running and connected are always set to true here. The warning state comes from the
            // controller, which CheckControllerIsWarning drives.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #region Floorplan function
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region AdditionalData
        /// <summary>
        /// Sets all four alarm delays and MadeWarning to 0, so a new controller reports alarms at
        /// once. For sensor models with an alarm board, any stored alarm_board entry is removed,
        /// and it has to be set again through SetAdditionalData.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Humi", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Humi", 0);
            UpdateDictionaryValue(controller.additional_List, "MadeWarning", 0);
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (controller.additional_List.ContainsKey("alarm_board"))
                    controller.additional_List.Remove("alarm_board");
            }
        }

        /// <summary>
        /// Resets MadeWarning to 0 when the stored value is not to be used. Alarms that were shown
        /// before must then pass their delay again.
        /// </summary>
        public override void IgnoreDBAdditionalData(Controller controller)
        {
            if (controller.additional_List.ContainsKey("MadeWarning")) controller.additional_List["MadeWarning"] = 0;
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // alarm_board is accepted only for alarm-capable models, either as text parsed by
            // Create or as a ready object. A null result leaves the stored entry unchanged.
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey) == true)
            {
                if (key.Equals("alarm_board") == true)
                {
                    AlarmBoardInfoForTHSensor alarmBoardInfo = null;
                    if (data is string)
                        alarmBoardInfo = AlarmBoardInfoForTHSensor.Create((string)data);
                    else if (data is AlarmBoardInfoForTHSensor)
                        alarmBoardInfo = (AlarmBoardInfoForTHSensor)data;

                    if (alarmBoardInfo != null)
                    {
                        if (controller.additional_List.ContainsKey(key))
                            controller.additional_List[key] = alarmBoardInfo;
                        else
                            controller.additional_List.Add(key, alarmBoardInfo);
                    }
                }
            }

            object value = null;

            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    // Delays go through double and are then truncated, so "30.7" is stored as 30.
                    value = (int)Convert.ToDouble(data);
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = value;
                    else
                        controller.additional_List.Add(key, value);
                    break;
                case "MadeWarning":

                    // MadeWarning is stored as a byte, matching the 8-bit alarm mask built in
                    // CheckWarningData.
                    value = (byte)Convert.ToInt16(data);
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = value;
                    else
                        controller.additional_List.Add(key, value);
                    break;
            }
        }
        /// <summary>
        /// alarm_board is returned as its own text form. Delays and MadeWarning are returned as
        /// whole numbers. Any other key returns the empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key.Equals("alarm_board") == true)
                {
                    AlarmBoardInfoForTHSensor alarmBoardInfo = controller.additional_List[key] as AlarmBoardInfoForTHSensor;
                    return alarmBoardInfo.ToString();
                }
            }


            object objValue;
            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    objValue = controller.additional_List[key];
                    return Convert.ToInt16(objValue).ToString();
                case "MadeWarning":
                    objValue = controller.additional_List[key];
                    return Convert.ToInt16(objValue).ToString();
            }

            return String.Empty;
        }
        #endregion

        #region for controllers have temp variable
        /// <summary>
        /// Stores the raw string under any key, replacing an existing entry. CheckWarningData reads
        /// the WarningDelay key of this same list as a timer dictionary.
        /// </summary>
        public override void SetTempVariableData(Controller controller, string key, string data)
        {
            object value = data;

            if (controller.tempVariableList.ContainsKey(key))
                controller.tempVariableList[key] = value;
            else
                controller.tempVariableList.Add(key, value);
        }

        /// <summary>
        /// Always returns the empty string, whatever the key.
        /// </summary>
        public override string GetTempVariableData(Controller controller, string key)
        {
            return String.Empty;
        }
        #endregion

        /*****************************************************************************************/
        //#############################   control   ###############################################
        /*****************************************************************************************/
        public void RunControl(Controller controller, bool bRun)
        {
        }
        /// <summary>
        /// Left empty, like RunControl above: no clock or run command is sent for this controller.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
