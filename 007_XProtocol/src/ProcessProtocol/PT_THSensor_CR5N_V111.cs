/*
 * Handles a temperature and humidity sensor controller: it turns raw status data into warnings,
 * holds back configured alarms for a delay, gathers interval statistics and shows them on screen,
 * in print and in Excel. A single shared instance serves every controller, so all per-controller
 * state lives on the Controller object. Delay settings and the MadeWarning bit mask live in
 * additional_List, and the alarm start times live in tempVariableList under "WarningDelay".
 * CheckWarningData writes MadeWarning, and CheckControllerIsWarning reads it back.
 * TrendDataLogging fills slots 0 and 1 of loggingDataForStatus, and SummaryTrendData turns them
 * into items at addresses 200 (temperature) and 201 (humidity) and then empties them.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Controls;

using Common;
using Util;
using Facilities;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    public class PT_THSensor_CR5N_V111 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance; volatile means a thread that sees it non-null also sees
        /// it fully built.
        /// </summary>
        private static volatile PT_THSensor_CR5N_V111 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking: the first null test avoids the lock once the instance
        /// exists, and the second test inside the lock stops two racing threads from both building
        /// one.
        /// </summary>
        public static PT_THSensor_CR5N_V111 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_THSensor_CR5N_V111();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a setting that was written. Addresses 202 and 203 always
        /// show the value and unit. Any address not handled here returns an empty string.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, String itemUnit, UInt16 address, double value)
        {
            String rt = String.Empty;
            switch (address)
            {
                case 202: case 203:
                    rt = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For 204 and 205, a value of exactly -201 reads as "unused"; any other value
                // shows with its unit, so -20 becomes "<name> changed : -20<unit>".
                case 204: case 205:
                    if( value == -201 )
                    {
                        rt = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                        rt = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For 206 and 207, zero reads as "unused" instead of a number.
                case 206: case 207:
                    if (value == 0)
                        rt = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rt = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Address 0 covers the four alarm-delay settings, which have no device address.
                // Each is shown under its alarm's label rather than its key, in seconds; another
                // name at address 0 gives an empty string.
                case (UInt16)0:
                    if (itemName == "Delay_Low_Temp" || itemName == "Delay_High_Temp" ||
                        itemName == "Delay_Low_Humi" || itemName == "Delay_High_Humi")
                    {
                        string warning = "";  
                        switch (itemName)
                        {
                            case "Delay_Low_Temp":
                                warning = Res2Str("alarm_low_temper");
                                break;
                            case "Delay_High_Temp":
                                warning = Res2Str("alarm_high_temper");
                                break;
                            case "Delay_Low_Humi":
                                warning = Res2Str("low_humi_alarm");
                                break;
                            case "Delay_High_Humi":
                                warning = Res2Str("high_humi_alarm");
                                break;
                        }

                        // A delay of 0 turns the delay off (see CheckDelayOverWarning), so it is
                        // logged as "unused"; 30 is logged as "<alarm label> changed : 30<sec>".
                        if (value == 0)
                        {
                            rt = String.Format("{0} {1} : {2}", warning, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            rt = String.Format("{0} {1} : {2}{3}", warning, Res2Str("changed"), value, Res2Str("sec"));
                        }
                    }
                    break;
            }

            return rt;
        }

        // for checking warning data field
        // return item count - 0 : normal , positive value - it means warning status            
        public Int32 CheckWarningData(Controller controller, Byte[] data, Dictionary<Int32, String> items)
        {
            // Returns -1 when there is no list to fill; otherwise the return value is the number
            // of active warnings left after the delays are applied.
            if (items == null)
                return -1;

            items.Clear();

            // Sensor errors (bits 0 and 1) go into row_temper and are never delayed. Limit alarms
            // (bits 2 to 5) go into tempdelay, where CheckDelayOverWarning may remove them.
            Dictionary<Int32, String> row_temper = new Dictionary<Int32, String>();
            Dictionary<Int32, String> tempdelay = new Dictionary<Int32, String>();

            // InitAdditionalData seeds all four delays with 0. A delay of 0 or less turns off the
            // delay for that alarm.
            int Delay_Low_Temp = Convert.ToInt16(controller.additional_List["Delay_Low_Temp"]);
            int Delay_High_Temp = Convert.ToInt16(controller.additional_List["Delay_High_Temp"]);
            int Delay_Low_Humi = Convert.ToInt16(controller.additional_List["Delay_Low_Humi"]);
            int Delay_High_Humi = Convert.ToInt16(controller.additional_List["Delay_High_Humi"]);

            Dictionary<int, DateTime> WarningDelayList;
            // Keeps one dictionary per controller across polls, mapping an alarm bit number to the
            // time that alarm was first seen. It is stored back so the next call finds the same
            // object.
            if (controller.tempVariableList.ContainsKey("WarningDelay"))
            {
                WarningDelayList = (Dictionary<int, DateTime>)controller.tempVariableList["WarningDelay"];
            }
            else
            {
                WarningDelayList = new Dictionary<int, DateTime>();
                controller.tempVariableList.Add("WarningDelay", WarningDelayList);
            }

           /*
            KEY  
            0 BIT   온도(주)센서 에러
            1 BIT   습도(보조)센서 에러
            2 BIT   온도 하한 경고
            3 BIT   온도 상한 경고
            4 BIT   습도 하한 경고
            5 BIT   습도 상한 경고
            */

            UInt16 Word209 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);

            if ((Word209 & 0x0001) > 0)
            {
                row_temper.Add(0, this.Res2Str("temper_sensor_alarm"));
            }
            
            if ((Word209 & 0x0002) > 0)
            {
                row_temper.Add(1, this.Res2Str("humi_sensor_alarm"));
            }

            if ((Word209 & 0x0004) > 0)
            {
                tempdelay.Add(2, this.Res2Str("alarm_low_temper"));
            }

            if ((Word209 & 0x0008) > 0)
            {
                tempdelay.Add(3, this.Res2Str("alarm_high_temper"));
            }

            if ((Word209 & 0x0010) > 0)
            {
                tempdelay.Add(4, this.Res2Str("low_humi_alarm"));
            }

            if ((Word209 & 0x0020) > 0)
            {
                tempdelay.Add(5, this.Res2Str("high_humi_alarm"));
            }

            // Drops the start time of any alarm whose bit has cleared, so a later return starts a
            // full new delay. It walks backwards because each Remove changes the ElementAt
            // positions of later entries.
            for (int index = WarningDelayList.Count() - 1; index >= 0; index--)
            {
                int Key = WarningDelayList.ElementAt(index).Key;
                if (!tempdelay.ContainsKey(Key))
                {
                    WarningDelayList.Remove(Key);
                }
            }

            Byte warning = 0;
            Byte nPreviousWarning = 0;
            // MadeWarning is stored as an object, so it is read through ToString and parsed. It is
            // the warning mask reported on the previous call, and 0 when the key is absent.
            if(controller.additional_List.ContainsKey("MadeWarning") )
                warning = ((byte)int.Parse( controller.additional_List["MadeWarning"].ToString() ));

            nPreviousWarning = warning;

            bool bDelayed = false;
            // Each check gets the previous mask, so an alarm that was already reported is not
            // delayed again. The results are OR-ed, so bDelayed is true if any alarm has a
            // positive delay and is active now.
            bDelayed |= CheckDelayOverWarning(controller, Delay_Low_Temp, tempdelay, 2, WarningDelayList, warning);
            bDelayed |= CheckDelayOverWarning(controller, Delay_High_Temp, tempdelay, 3, WarningDelayList, warning);
            bDelayed |= CheckDelayOverWarning(controller, Delay_Low_Humi, tempdelay, 4, WarningDelayList, warning);
            bDelayed |= CheckDelayOverWarning(controller, Delay_High_Humi, tempdelay, 5, WarningDelayList, warning);

            // When no delayed alarm is active, every stored start time is dropped.
            if(!bDelayed )
            {
                WarningDelayList.Clear();
            }

            // Rebuilds the mask only from what is left after the delays. For example, a
            // temperature sensor error (bit 0) plus a high-humidity alarm past its delay (bit 5)
            // gives 0x21 = 33 and a count of 2.
            warning = 0;

            foreach ( var item in row_temper )
            {
                byte value = (byte)(1 << item.Key);
                warning |= value;                

                items.Add(item.Key, item.Value);
            }

            foreach ( var item in tempdelay )
            {
                byte value = (byte)(1 << item.Key);
                warning |= value;

                items.Add(item.Key, item.Value);
            }            

            // Saves MadeWarning and reports the change only when the mask differs from the stored
            // one, so steady states cause no repeated updates.
            if( nPreviousWarning != warning )
            {
                controller.AddAdditionalList("MadeWarning", warning);
                XProtocolManager.Instance().SetupChangeAdditionalInfo(controller, "MadeWarning"); 
            }

            row_temper.Clear();            
            tempdelay.Clear();

            return (Int32)items.Count();
        }

        /// <summary>
        /// Returns false when the delay is 0 or less or the alarm's key is not in Use_Delay.
        /// Otherwise it returns true, and it may remove the key from Use_Delay to hold the alarm
        /// back. Trace with a 30 s delay: the first poll records time T and holds the alarm; at
        /// T+10 the alarm is still held; at T+31 it is kept and reported. From then on its bit is
        /// in madeWarning, so the timer is no longer checked.
        /// </summary>
        public bool CheckDelayOverWarning(Controller controller, int WarningDelay, Dictionary<int, String> Use_Delay
                                          , int CheckWarningKey, Dictionary<int, DateTime> chkDelayList, Byte madeWarning)
        {
            bool InCheckWarning = Use_Delay.ContainsKey(CheckWarningKey);
            if (WarningDelay > 0 && InCheckWarning)
            {
                byte byte_CheckWarningKey = (byte)(1 << CheckWarningKey);

                DateTime nowTime = DateTime.Now;
                // An alarm already in the reported mask skips the timing and stays in Use_Delay.
                if ((madeWarning & byte_CheckWarningKey) == 0)
                {
                    if (chkDelayList.ContainsKey(CheckWarningKey))
                    {
                        TimeSpan elapsedTime = nowTime - chkDelayList[CheckWarningKey];
                        // Stays held while less than WarningDelay seconds have passed since the
                        // first sighting. Once the time is reached, the key is left in Use_Delay
                        // and the alarm is reported.
                        if (elapsedTime.TotalSeconds < WarningDelay)
                        {
                            // 온도가 측정됨으로 지연시간을 체크한다.
                            Use_Delay.Remove(CheckWarningKey);                            
                        }
                    }
                    else
                    {
                        // The first sighting only records the time; the alarm is held on this
                        // poll.
                        chkDelayList.Add(CheckWarningKey, nowTime);

                        // for Web communication
                        /// 지연시간을 체크하는 중이라 출력을 하지 않기 때문에 DB에 경고 내역을 송신하지 않는다.                        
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
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // compare data length and status address.
            if (data.Length < 20)
                return false;

            byte MadeWarning = 0;
            if(controller.additional_List.ContainsKey("MadeWarning") )
                MadeWarning = ((byte)int.Parse( controller.additional_List["MadeWarning"].ToString() ));

            UInt16 Word209 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);

            // Reports a warning when a limit alarm was already reported through MadeWarning, or
            // when either sensor error bit is set now. Sensor errors count at once, without any
            // delay.
            if (MadeWarning > 0 || (Word209 & 0x0001) > 0 || (Word209 & 0x0002) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the latest readings to the running max, min, sum and count, one slot per sensor.
        /// Bit 0 (temperature) and bit 1 (humidity) of recent_data[8] are sensor-error flags; an
        /// error sets the slot's count to 0.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            if ((controller.recent_data[8] & 0x01) == 0)
            {
                // 0.1 run
                double temp = controller.recent_data[0] * 0.1;
                // A count of 0 means this is the first sample of the interval, or the first after
                // a sensor error. Max, min and sum then start from this sample, and older values
                // are dropped.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = temp;
                    controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum = (temp);
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[0].max)
                    {
                        controller.loggingDataForStatus[0].max = temp;
                    }
                    if (temp < controller.loggingDataForStatus[0].min)
                    {
                        controller.loggingDataForStatus[0].min = temp;
                    }
                    controller.loggingDataForStatus[0].sum += (temp);
                }

                controller.loggingDataForStatus[0].count++;
            }
            else
                controller.loggingDataForStatus[0].count = 0;

            if ((controller.recent_data[8] & 0x02) == 0)
            {
                // 0.1 run
                double temp = controller.recent_data[1] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = temp;
                    controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum = (temp);
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[1].max)
                    {
                        controller.loggingDataForStatus[1].max = temp;
                    }
                    if (temp < controller.loggingDataForStatus[1].min)
                    {
                        controller.loggingDataForStatus[1].min = temp;
                    }
                    controller.loggingDataForStatus[1].sum += (temp);
                }

                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one trend item per sensor. For
        /// example, two temperature samples 25.3 and 25.5 give max 25.5, min 25.3 and average 50.8
        /// / 2 = 25.4. A sensor with no samples adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_data = 0.0f;
            double min_data = 0.0f;
            double avg_data = 0.0f;

            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_data = (double)controller.loggingDataForStatus[0].max;
                max_data = Math.Round(max_data, 2);

                min_data = (double)controller.loggingDataForStatus[0].min;
                min_data = Math.Round(min_data, 2);

                avg_data = (double)((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avg_data = Math.Round(avg_data, 2);

                items.AddTrendItem((UInt16)200, max_data, avg_data, min_data, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_data = (double)controller.loggingDataForStatus[1].max;
                max_data = Math.Round(max_data, 2);

                min_data = (double)controller.loggingDataForStatus[1].min;
                min_data = Math.Round(min_data, 2);

                avg_data = (double)((double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count);
                avg_data = Math.Round(avg_data, 2);

                items.AddTrendItem((UInt16)201, max_data, avg_data, min_data, 0, false);
            }

            // Clearing the buffer and resetting the start time begins the next interval, so
            // calling this twice in a row gives empty results the second time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the headers and data for this controller's two columns, starting at column datum.
        /// On success it moves datum two columns to the right for the next controller; if anything
        /// throws, it returns false and datum is left unchanged.
        /// </summary>
        public Boolean ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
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

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The item order and addresses match GetTrendDataItems and GetTrendDataItemAddress:
            // temperature at 200, humidity at 201.
            ExcelDraw.ExcelTrendGroup Trendgroup = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] { 
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), (UInt16)200), 
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), (UInt16)201)
            });

            return Trendgroup;
        }

        #region EMS exporting process implementation
        /// <summary>
        /// Sets up a two-column block: row 4 is the merged controller name across both columns,
        /// rows 5 and 6 are merged per column for the temperature and humidity labels, and data
        /// rows start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForTHSensorDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;

            int index;                        
            string address = string.Empty;

            // #0~3
            index = datum + 1;            
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);            
                        

            // #4~5 온도 설정 값
            index = datum;            
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, index);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("temper"));

            ws.Column(index + 1).Width = 6.63;

            index++;            
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("humi"));

            ws.Column(index + 1).Width = 6.63;

            // #0~3, Border                        
            index = datum + 1;
            // Draws a medium border around the whole block, from row 4 down to the last data row,
            // 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, index),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index), OfficeOpenXml.Style.ExcelBorderStyle.Medium);            

            // #4~5 온도 설정 값 , Border
            index = datum + 1;            
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, index);            
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            // A medium right border on the temperature column separates it from the humidity
            // column along the full height.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            index = Convert.ToChar(datum + 1);
            // Adds dashed lines under each data row except the last one, whose bottom edge is the
            // medium outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, index);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dashed;
            }
        }

        /// <summary>
        /// Writes the average of each filled time slot into row i + 7, with temperature in column
        /// datum and humidity in datum + 1. Slots with bSet false stay blank. Each array must hold
        /// at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForTHSensorDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int index;
            string address = string.Empty;         

            #region 온도 설정 코드
            index = datum;

            if (logValues.ContainsKey((UInt16)200))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)200, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {                            
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index);

                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                            OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);                        
                            }
                        }
                    }
                }
            }

            index += 1;

            if (logValues.ContainsKey((UInt16)201))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)201, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index);

                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                            OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);                        
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region functions for view model

        /// <summary>
        /// Fills the list with the trend item names in index order and returns 2, or returns -1
        /// when no list is given.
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

        /// <summary>
        /// Maps a trend item index to its log address: 0 gives 200 and 1 gives 201. Any other index
        /// gives 0xffff.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 rt = 0xffff;

            if (index == 0)
                rt = (UInt16)200;
            else if (index == 1)
                rt = (UInt16)201;

            return rt;
        }

        /// <summary>
        /// Returns -1; GetPollingData returns null for any index, and CheckRecvData returns false
        /// for any packet.
        /// </summary>
        public int GetPollingDataCount() { return -1; }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth() { return 100; }

        /// <summary>
        /// Draws one column pair on a page 100 units wide. The name row is 30 high, with two
        /// 20-high header rows under it, and each sensor gets a 50-wide column.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;//line 22            
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                            leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont,
                            leftOffset, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("humi"), g, mNormalFont,
                            leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                            leftOffset, topOffset, 50, 20, mSFAlignmentCenter);                                  

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                            leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            int value_top_pos = topOffset;
            bool bDrawRelaible = false;
            PrintLogDataItem(g, (UInt16)200, logValues, leftOffset, topOffset, bDrawRelaible, PageNo);
            
            // With bDrawRelaible false, the humidity column starts 50 units to the right of the
            // temperature column.
            leftOffset += bDrawRelaible ? 100 : 50;
            bDrawRelaible = false;
            PrintLogDataItem(g, (UInt16)201, logValues, leftOffset, topOffset, bDrawRelaible, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI must run before the view is returned, so callers get a ready view.
            BaseDetailView rt = new DV_THSensorV111(controller, controller.Name);

            rt.InitializeUI();

            return rt;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with "-℃" and "-%" shown until the first packet arrives; the 2 sets two
            // displayed values.
            XControls.ControllerItem item 
                = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                               Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "",
                                               2, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Bits 0 and 1 of packet[20] flag temperature and humidity sensor errors; a flagged value
        /// shows the sensor-alarm text instead of a number.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] db_bytes = new byte[2];

            // for temperature
            if ((packet[20] & 0x01) > 0)
            {
                // temp error
                item.Value1Current = Res2Str("sensor_alarm");
            }
            else
            {
                // The packet holds values high byte first, while BitConverter reads the machine's
                // byte order (little-endian on usual platforms), so the two bytes are swapped. For
                // example, 0x00 0xFD gives 253, shown as "25.3℃", and 0xFF 0xCE gives -50, shown
                // as "-5.0℃".
                db_bytes[0] = packet[4];
                db_bytes[1] = packet[3];
                Int16 temp = BitConverter.ToInt16(db_bytes, 0);

                item.Value1Current = String.Format("{0:F1}℃", temp * 0.1);
            }

            // for humi
            if ((packet[20] & 0x02) > 0)
            {
                // humi error
                item.Value2Current = Res2Str("sensor_alarm");
            }
            else
            {
                // Humidity is read as unsigned with the same byte swap; 0x02 0x1C gives 540, shown
                // as "54.0%".
                db_bytes[0] = packet[6];
                db_bytes[1] = packet[5];
                UInt16 humi = BitConverter.ToUInt16(db_bytes, 0);

                item.Value2Current = String.Format("{0:F1}%", humi * 0.1);
            }

            item.IsRunning = true;
            // The warning flag comes from the controller's stored state, not from this packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor plan updates go through the shared floor plan process for this panel.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new XProtocol.FPContainer.DefaultFloorPlanPanelForTHSensor();
        }

        /*Additional item ---- start */
        public override void InitAdditionalData(Controller controller)
        {
            // All four alarm delays start at 0, which turns the delay off, and MadeWarning starts
            // with no warnings reported.
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Humi", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Humi", 0);

            UpdateDictionaryValue(controller.additional_List, "MadeWarning", 0);

            // For the alarm variant of this sensor, any stored alarm board entry is removed here;
            // SetAdditionalData adds it again.
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (controller.additional_List.ContainsKey("alarm_board"))
                    controller.additional_List.Remove("alarm_board");
            }
        }

        public override void IgnoreDBAdditionalData(Controller controller)
        {
            // Sets the reported mask to 0, so the next CheckWarningData sees every active alarm as
            // new and applies its delay again.
            if (controller.additional_List.ContainsKey("MadeWarning"))
                controller.additional_List["MadeWarning"] = 0;
        }

        /// <summary>
        /// An alarm board value can come as a string, which is parsed by
        /// AlarmBoardInfoForTHSensor.Create, or as the object itself. If neither gives a value,
        /// nothing is stored.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, Object data)
        {
            Object tempdata = null;
            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor value = null;
                    if (data is string)
                        value = AlarmBoardInfoForTHSensor.Create((string)data);
                    else if (data is AlarmBoardInfoForTHSensor)
                        value = (AlarmBoardInfoForTHSensor)data;

                    if (value != null)
                    {
                        if (controller.additional_List.ContainsKey(key))
                            controller.additional_List[key] = value;
                        else
                            controller.additional_List.Add(key, value);
                    }
                }
            }

            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    // Delay values go through double and are cut to a whole number, so "12.7" is
                    // stored as 12.
                    tempdata = (Int32)Convert.ToDouble(data);
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = tempdata;
                    else
                        controller.additional_List.Add(key, tempdata);
                    break;
                case "MadeWarning":
                    // The mask is kept as a byte because it uses only bits 0 to 5.
                    tempdata = (byte)Convert.ToInt16(data);
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = tempdata;
                    else
                        controller.additional_List.Add(key, tempdata);
                    break;                    
            }
        }

        public override String GetAdditionalData(Controller controller, string key)
        {
            // The alarm board entry is returned as its own string form.
            if (controller.additional_List.ContainsKey(key))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor value = controller.additional_List[key] as AlarmBoardInfoForTHSensor;
                    return value.ToString();
                }
            }

            // Delays and MadeWarning are read through the indexer and expect the key to exist, as
            // InitAdditionalData ensures; any other key gives an empty string.
            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    {
                        Object val = controller.additional_List[key];
                        return Convert.ToInt16(val).ToString();
                    }                    
                case "MadeWarning":
                    {
                        object val = controller.additional_List[key];
                        return Convert.ToInt16(val).ToString();
                    }
            }

            return string.Empty;
        }
        /*Additional item ---- end */

        /*Temporary internal use variable item ---- start */
        public override void SetTempVariableData(Controller controller, string key, string data)
        {
            // Stores the string under the given key, replacing any earlier value.
            Object tempdata = data;            

            if (controller.tempVariableList.ContainsKey(key))
                controller.tempVariableList[key] = tempdata;
            else
                controller.tempVariableList.Add(key, tempdata);
        }

        public override String GetTempVariableData(Controller controller, string key)
        {
            // Returns an empty string for every key.
            return string.Empty;
        }

        public void RunControl(Controller controller, bool bRun) { }

        public void SetClock(Controller controller) { }
        #endregion
    }
}
