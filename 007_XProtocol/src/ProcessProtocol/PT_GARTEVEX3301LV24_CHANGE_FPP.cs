/*
 * Turns raw controller packets and setting values for the GARTEVEX3301L family into UI text, alarm
 * flags, trend statistics, Excel and printed daily reports, Floor Plan updates, ICT records and
 * per-controller extra data. Many branches compare controller.ProtocolKey, so one class covers
 * firmware variants whose thresholds and labels differ. Shared state is the controller's
 * loggingDataForStatus[0]: TrendDataLogging feeds a sample into it on each call, and
 * SummaryTrendData reads it and then clears it, so the summary must run after the samples for its
 * window. Address 217 is the single trend key shared by the export template, the Excel writer, the
 * print routine and the trend item lookup.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using Common;
using Common.ExcelDraw;
using static OfficeOpenXml.ExcelCellBase;

using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for the GARTEVEX3301L controller family. Many branches key on
    /// controller.ProtocolKey, so one class serves several firmware variants whose settings and
    /// unused markers differ.
    /// </summary>
    public class PT_GARTEVEX3301LV24_CHANGE_FPP : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton instance
        /// <summary>
        /// Marked volatile so a thread that reads _instance without taking the lock sees a fully
        /// constructed object once the field is set.
        /// </summary>
        private static volatile PT_GARTEVEX3301LV24_CHANGE_FPP _instance = null;
        /// <summary>
        /// Lock object used only for creating the singleton.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation. The outer check skips the lock once the instance exists.
        /// The inner check, made under the lock, stops two threads that both saw null from each
        /// building an instance.
        /// </summary>
        public static PT_GARTEVEX3301LV24_CHANGE_FPP Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV24_CHANGE_FPP();
                }
            }

            return _instance;
        }
        #endregion

        #region UI에 Display되는 문자열 리턴                  
        /// <summary>
        /// UI에 Display되는 문자열 리턴    
        /// </summary>
        /// <param name="address">Address</param>
        /// <param name="value">값</param>
        /// <returns>Display 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address the switch does not handle. It also stays empty for some
            // branches whose value matches no case, so callers can receive an empty string.
            string ret = string.Empty;            

            // Most cases build "name changed : value+unit". The other cases swap the value for a
            // label, chosen by the protocol key and by whether the value equals a sentinel.
            switch (address)
            {
                // These five addresses always show the raw value with its unit, whatever the
                // protocol key. Example: value 5 with unit "℃" gives "<name> <changed> : 5℃".
                case 200:   //운영Mode(난방/냉각),                        
                case 201:   //THO, 
                case 202:   //TH,
                case 203:   //TPS,
                case 204:   //THS,
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A message is produced only for the four listed keys. For every other key, ret
                // stays empty.
                case 234:   //TDBH,
                case 235:   //TDBC,
                    if (controller.ProtocolKey == "UCSS3301LINTV495002" ||
                        controller.ProtocolKey == "UCSS3301LINTV498001" ||
                        controller.ProtocolKey == "UCSS3301LINTV499001" ||
                        controller.ProtocolKey == "UCSS3301LINTV500001" )
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only key 495001 treats zero as "unused". Every other key prints the number even
                // when it is 0, e.g. "... : 0℃".
                case 207:   //PHT,                    
                case 210:   //LPT,       
                case 213:   //PCT,       
                case 222:   //AS1,                    
                    if(controller.ProtocolKey == "UCSS3301LINTV495001" )
                    {
                        if (value == 0)
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    } 
                    else                        
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:   //EHT, 
                case 206:   //EST,
                    // Rounded to two decimals before both the threshold test and the display, so
                    // the number shown is the one that was compared.
                    value = Math.Round(value, 2);
                    // The "unused" cutoff depends on the key. The listed keys hide anything up to
                    // 1.9, key 240002 hides zero or below, and all others hide up to 0.4. Example:
                    // value 1.5 shows unused on a listed key but "1.5<unit>" on an unlisted one.
                    if (controller.ProtocolKey == "UCSS3301LINTV240001" ||
                        controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                        controller.ProtocolKey == "UCSS3301LPTINTV260001" ||
                        controller.ProtocolKey == "UCSS3301LINTV490001" ||
                        controller.ProtocolKey == "UCSS3301LINTV492001" ||
                        controller.ProtocolKey == "UCSS3301LINTV493001" ||
                        controller.ProtocolKey == "UCSS3301LINTV495001"
                        )
                    {
                        // Strictly greater, so exactly 1.9 after rounding counts as unused.
                        if (value > 1.9)
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                    }
                    else if (controller.ProtocolKey == "UCSS3301LINTV240002")
                    {
                        if (value > 0)
                        {                            
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            // Uses fixed literal text for both the change word and the label,
                            // rather than Res2Str lookups.
                            ret = string.Format("{0} 변경 : 사용안함", itemName);
                        }
                    }
                    else
                    {
                        // Example for an unlisted key: 0.4 gives the unused text, and 0.41 gives
                        // "0.41<unit>".
                        if (value > 0.4)
                        {
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            ret = string.Format("{0} 변경 : 사용안함", itemName);
                        }
                    }
                   
                    break;
                // For key 495001, only 0, 1 and 2 map to labels (unused, natural, heater), and any
                // other value leaves ret empty. Other keys map zero to natural and any nonzero
                // value to heater.
                case 208:   //EHS,
                    {
                        if(controller.ProtocolKey == "UCSS3301LINTV495001" )
                        {
                            if( value == 0)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                            else if (value == 1)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("natural"));
                            else if (value == 2)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("heater"));
                        }
                        else
                        {
                            ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("natural") : Res2Str("heater"));
                        }
                    }
                    break;
                // Key 500001 picks between the sec and minute labels on zero versus nonzero. All
                // other keys show OFF for zero and ON for anything else.
                case 209:   //EHN,                    
                    {
                        if(controller.ProtocolKey == "UCSS3301LINTV500001" )
                        {
                            if (value == 0 )
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("sec"));
                            else
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("minute"));
                        }
                        else
                        {
                            if (value == 0)
                                ret = string.Format("{0} 변경 : OFF", itemName);
                            else
                                ret = string.Format("{0} 변경 : ON", itemName);
                        }
                    }                    
                    break;
                // Three variants. One key gives manual or auto. Key 400001 maps 0, 1 and 2 to
                // manual, auto and mixing, with other values leaving ret empty. The rest choose
                // the literal text or the interlock2 label.
                case 211:   //JHR,-
                    {
                        if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                            ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                        else if (controller.ProtocolKey == "UCSS3301LINTV400001")
                        {
                            if (value == 0)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                            else if (value == 1)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                            else if (value == 2)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));
                        }
                        else
                            ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "계속" : Res2Str("interlock2"));        // 0: 계속, 1: 인터락
                    }
                    break;
                // Zero means the unused label for one key, and the fixed text "LP" for all others.
                // A nonzero value always prints with its unit.
                case 212:   //JHDR,-
                   {
                        if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                        {
                            if (value == 0)
                                ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                            else
                                ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            // For the DEFROST key the item name is replaced by the pump_down
                            // resource before either message is formatted.
                            if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                                itemName = Res2Str("pump_down");
                            if(value == 0)
                                ret = string.Format("{0} 변경 : LP", itemName);
                            else
                                ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                   }
                    break;
                // The sentinel that hides the number differs by key. It is 0 for the two PT keys,
                // shown as fixed heating-prohibited text. It is exactly 0.4 for the four listed
                // keys and exactly 0.1 for every other key; any other value prints with its unit.
                case 214:   //PCDS,
                    if(controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                        controller.ProtocolKey == "UCSS3301LPTINTV260001" )
                    {
                        if (value == 0)
                            ret = string.Format("{0} 변경 : 난방금지", itemName);
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }                        
                    else if (controller.ProtocolKey == "UCSS3301XINTV221001" ||
                        controller.ProtocolKey == "UCSS3301ARREMOTEV324001"  ||
                        controller.ProtocolKey == "UCSS3301ZALSALIAV330001" ||
                        controller.ProtocolKey == "UCSS3301DEFROSTV301001" )
                    {
                        if (value == 0.4)
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        
                        if (value == 0.1)
                            ret = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Zero versus nonzero chooses between two labels. Key 495001 writes them as fixed
                // literals, and the others use the cycle and comp_run_time resources.
                case 223:   //CES,
                    if(controller.ProtocolKey == "UCSS3301LINTV495001" )
                    {
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "주기" : "시간");
                    } 
                    else
                    {
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("cycle") : Res2Str("comp_run_time"));
                    }
                    break;
                // The three listed keys show normal or continuity. Every other key treats zero as
                // unused and prints any nonzero value with its unit.
                case 221:   //COP,
                    if (    controller.ProtocolKey == "UCSS3301LINTV492001" ||
                            controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001" )
                    {
                        ret = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("normal") : Res2Str("continuity"));
                    }
                    else
                    {
                        if (value == 0)
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }
           
            return ret;
        }        
        #endregion

        #region Status 정보 Parsing                        
        /// <summary>
        /// Controller 경보 Check        
        /// </summary>
        /// <param name="data">Serial Data</param>
        /// <param name="items">경보 Item Index와 경보 Item Text 정보</param>
        /// <returns>items가 null일 경우 -1, 아니면 경보 Item 개수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before data is read. Otherwise the dictionary is
            // cleared, so the result reflects only this packet.
            if (items == null) return -1;
            items.Clear();

            // Byte 36 bits 0, 4, 5, 6 and 7 map to item keys 0 to 4, and bits 1 to 3 are not
            // checked. Example: data[36] = 17 (bits 0 and 4) adds keys 0 and 1.
            ushort address = 36;
            if ((data[address] & 1) > 0) items.Add(0, Res2Str("sensor_alarm"));                                 // S/W Alarm
            if ((data[address] & 16) > 0) items.Add(1, Res2Str("alarm_low_temper"));                            // alarm_low_temper
            if ((data[address] & 32) > 0) items.Add(2, Res2Str("alarm_high_temper"));                           // alarm_high_temper
            if ((data[address] & 64) > 0) items.Add(3, Res2Str("alarm_comp"));                                  // alarm_comp
            if ((data[address] & 128) > 0) items.Add(4, Res2Str("fan_alarm"));                                  // fan_alarm

            // Byte 35 bits 4 and 7 map to keys 5 and 6. Each key is fixed and distinct, so Add
            // never meets a duplicate after the Clear.
            address = 35;
            if ((data[address] & 16) > 0) items.Add(5, Res2Str("lp_alarm"));                                    // LP Alarm                        
            if ((data[address] & 128) > 0) items.Add(6, Res2Str("lp_unstable"));                                     // I/O PCB LP

            // Yields 0 to 7 items.
            return items.Count();
        }

        /// <summary>
        /// 제어기 동작 상태 Check
        /// </summary>
        /// <param name="data">제어기 Packet</param>
        /// <returns>True: 유닛 동작중, False: 유닛 Stop</returns>                
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {            
            // Bit 0 of byte 34 is the running flag. Bit 1 of the same byte is read as the defrost
            // flag in UpdateUIForControllerItem.
            if ((data[34] & 1) > 0) return true;         // 유닛 동작
            return false;
        }

        /// <summary>
        /// 제어기 경보 상태 Check       
        /// </summary>
        /// <param name="data">제어기 Packet</param>
        /// <returns>True: 경보 상태, False: 정상 상태</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in byte 35 or 36 counts as a warning. That includes bits with no
            // item in CheckWarningData, so this can return true while CheckWarningData reports 0
            // items.
            if (data[35] > 0 || data[36] > 0) return true; else return false;
        }

        /// <summary>
        /// Controller Run Time Logging
        /// </summary>
        /// <param name="controller">Controller</param>
        public void TrendDataLogging(Controller controller)
        {
            // The raw value is in tenths, so 235 becomes 23.5.
            double temper = (double)controller.recent_data[17] * 0.1;

            // The first sample after a clear seeds max, min and sum. Later samples widen the
            // extremes and add to the sum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += (temper);
            }

            // Incremented on both paths. SummaryTrendData divides by this count to get the
            // average.
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// 제어기 Trend Data Collect
        /// 정기로깅 DB 저장용 Trend Item 목록 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendList = new TrendLogItems(controller);

            // With no samples the returned list is empty, but the buffer is still cleared and the
            // window start is still reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                //최대값
                max = (double)controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                //최소값
                min = (double)controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                //평균값
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // One item is added under address 217 with the rounded max, average and min, plus
                // recent_data[0] scaled from tenths.
                trendList.AddTrendItem(217, max, avg, min, (double)controller.recent_data[0] * 0.1, true);
            }

            // Cleared only after the statistics are read, so the next TrendDataLogging call starts
            // a new window whose start time is recorded here.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendList;
        }

        /// <summary>
        /// Excel Data Printing
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from the two helpers is caught and reported as false, and then datum
            // is not advanced.
            try
            {

                //데이터 출력 테이블 그리기
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);

                //운영 파라미터 출력
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                // Each controller's block takes two columns, datum and datum + 1, so the next
                // controller starts two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel 출력 Template 생성
        /// </summary>
        /// <param name="controller">제어기</param>       
        /// <returns>Excel 출력용 Template</returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group with a single temperature pair. Both columns read address 217, and the
            // boolean separates the set value (true) from the measured value (false).
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                                                            new ExcelTrenditems(
                                                                    Res2Str("temper"),
                                                                    new ExcelTrenditem[]
                                                                    {
                                                                      new ExcelTrenditem(Res2Str("setting"), 217, true),    //설정온도
                                                                      new ExcelTrenditem(Res2Str("measure"), 217,   false)      //측정온도
                                                                    }
                                                                    )
                                                    }
                                                );

            return group;
        }
        #endregion



        #region Excel Export

        /// <summary>
        /// Excel 기본 Layout 출력
        /// </summary>
        /// <param name="ws">Worksheet</param>
        /// <param name="datum">출력을 시작할 Row</param>
        /// <param name="controllerName">제어기명</param>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet leaves the sheet unchanged.
            if (ws == null) return;

            int k = 0;
            string address = string.Empty;

            #region  line1 - 헤더
            // With GetAddress(fromRow, fromCol, toRow, toCol), this merges row 4 across columns
            // datum and datum + 1 for the controller name. Row 5 holds the merged temperature
            // heading, row 6 the two sub-labels, and data starts at row 7.
            k = datum + 1;
            address = GetAddress(4, datum, 4, k);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            k = datum;
            ++k;
            address = GetAddress(5, datum, 5, k);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            k = datum;
            // The set-value label goes in column datum and the measured label in column datum + 1,
            // both on row 6.
            address = GetAddress(6, k);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(k + 1).Width = 6.63D;
            address = GetAddress(6, k = k + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(k + 1).Width = 6.63D;

            #endregion

            k = datum + 1;
            // Passes the corner cells of the whole block, rows 4 through 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT over both columns, to draw a thin outline.
            SetBorderAround(ws, GetAddress(4, datum), GetAddress(4, k),
                                GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, k),
                                ExcelBorderStyle.Thin
                         );

            k = datum + 1;
            address = GetAddress(5, datum, 5, k);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            k = datum;
            ++k;
            address = GetAddress(6, datum, 6, k);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right border on column datum from row 6 to the last data row divides the
            // set-value column from the measured column.
            address = GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // After the char conversion, k is again the integer datum + 1, the second column.
            k = Convert.ToChar((datum + 1));
            // Dotted bottom borders go under data rows 7 through DAILY_REPORT_TOTAL_RECORD_COUNT +
            // 5. The last data row is left to the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = GetAddress(i + 7, datum, i + 7, k);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// GARTEVEX3301L_24 운영 Parameter Excel 출력
        /// </summary>
        /// <param name="ws">Excel WorkSheet</param>
        /// <param name="datum">출력 시작 행 Index</param>
        /// <param name="logValues">운영 Parameter 정보</param>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {

            // Nothing is written when either the sheet or the log dictionary is null.
            if (ws == null) return;
            if (logValues == null) return;

            int k = 0;
            string address = string.Empty;

            k = datum;
            ++k;

            // Only address 217 is read. The array must hold at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the index throws, and ExcelPrintData
            // then returns false.
            if (logValues.ContainsKey(217))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(217, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            // Slots without bSet stay blank. Slot i goes to row i + 7, so slot 0
                            // lands in row 7, with guide in column datum and avg in column datum +
                            // 1.
                            if (item[i].bSet)
                            {
                                address = GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);

                                address = GetAddress(i + 7, k);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

        }
        #endregion


        /// <summary>
        /// Item 버튼을 클릭하였을 경우 표시할 Trend 정보 index 정보
        /// BaseTrendChart::Item_Click(object sender, RoutedEventArgs e)에서 사용
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list gets one temperature entry, so the result
            // is 1, and its index 0 maps to address 217 in GetTrendDataItemAddress.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count();
        }

        /// <summary>
        /// Trend Data Address 정보 가져오기
        /// </summary>
        /// <param name="index">Trend Item index</param>
        /// <returns>Trend Data 정보 Address, 65535면 실패</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 returns 65535, the failure value.
            ushort ret = 65535;
            switch (index)
            {
                case 0: ret = 217; break;   //측정온도

            }
            return ret;
        }

        #region 복수 Packet을 Polling 하기 위한 Method

        /// <summary>
        /// Serial 통신을 이용할 경우 Polling할 추가 Packet Data 개수 (Address 3322 출력제어 Data는 기본 Packet에 Setting되므로 제외)
        /// 2개 이상의 추가 Packet Data를 polling해야 할 필요가 있는 제어기의 경우 Override(ex. JMV3004F)
        /// </summary>
        /// <returns>추가 Polling이 필요 없는 경우 -1, 필요하면 추가 Packet Data 개수</returns>
        public int GetPollingDataCount()
        {
            // -1 means no extra packets are polled. The null from GetPollingData and the false
            // from CheckRecvData go with this.
            return -1;
        }

        /// <summary>
        /// Serail 통신을 이용하여 Polling할 packet을 생성하여 return (JMV3004F용)
        /// </summary>                
        /// <param name="id">Controller ID</param>
        /// <param name="index">요청할 Data Index</param>
        /// <returns>Controller ID, index 정보를 이용하여 생성한 packet, null이면 없음</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // No extra polling packet exists for this family.
            return null;
        }

        /// <summary>
        /// 추가 Poling Data인지 Check할 필요가 있는 경우 Override
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="packet">추가 Polling Data Packet</param>
        /// <param name="length">추가 Polling Data Packet 길이</param>
        /// <returns>packet 정상 수신이면 true, 아니면 false</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Always false, since no extra polling data is expected.
            return false;
        }


        public int GetPrintPageWidth()
        {
            // Matches the two 50-pixel columns drawn in PrintLogData.
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // PageNo arrives 1-based. The last page uses the final-page row count, then PageNo is
            // lowered to a 0-based offset, and a PageNo of 0 stays 0. Example: page 2 reads
            // entries from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            int itemcount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) itemcount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0)
                PageNo--;

            // Vertical layout: a 30-pixel name band at y = 70, a 20-pixel heading, a 20-pixel
            // sub-label row, then one 20-pixel row per entry.
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Without address 217, empty boxes are drawn for every row so the grid still prints.
            // If the key maps to null, no rows are drawn.
            if (logValues.ContainsKey(217))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(217, out item))
                {
                    if (item != null)
                    {
                        //리포트 출력
                        for (int i = 0; i < itemcount; ++i)
                        {
                            // The entry index is i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            // The array must reach the end of the requested page.
                            if (item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(item[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset entries still get their two cell outlines, so the rows
                                // keep their positions.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemcount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #endregion


        #region Detail View, Control Item, FPP, 

        /// <summary>
        /// 세부정보 View 생성
        /// </summary>
        /// <param name="controller">제어기</param>        
        /// <returns>세부정보 View</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before returning, so callers get a view that is ready to show.
            BaseDetailView view = new DV_GARTEVEX3301LV24(controller, controller.Name);
            view.InitializeUI();

            return view;
        }


        /// <summary>
        /// 제어기 Control 생성
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <returns>Control 영역</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The value labels are temperature/set value, deviation, high temperature and low
            // temperature, each with a ℃ unit.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);
        }

        /// <summary>
        /// 제어기 응답 없음일 경우 출력할 정보 설정
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The item resets its own display for the no-reply state.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Control에 내용 채우기
        /// </summary>
        /// <param name="item">Control</param>
        /// <param name="controller">제어기</param>
        /// <param name="packet">수신된 Packet</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Two-byte values are stored high byte first. The bytes are swapped into a buffer for
            // BitConverter, which reads in machine byte order (little-endian on the usual
            // platforms). Example: packet[37] = 0x00 and packet[38] = 0xEB give 235, shown as
            // "23.5℃ / ".
            byte[] byteAddr = new byte[2];
            Int16 nValue = 0;
            string strValue = string.Empty;


            byteAddr[0] = packet[38];
            byteAddr[1] = packet[37];
            nValue = BitConverter.ToInt16(byteAddr, 0);
            // Measured temperature first. The set value is appended next, giving "23.5℃ / 25.0℃".
            item.Value1Current = string.Format("{0:F1}℃ / ", nValue * 0.1);

            //설정온도
            byteAddr[0] = packet[4];
            byteAddr[1] = packet[3];
            nValue = BitConverter.ToInt16(byteAddr, 0);
            item.Value1Current += string.Format("{0:F1}℃", nValue * 0.1);

            //편차온도
            byteAddr[0] = packet[6];
            byteAddr[1] = packet[5];
            nValue = BitConverter.ToInt16(byteAddr, 0);
            item.Value2Current = string.Format("{0:F1}℃", nValue * 0.1);

            //환수온도

            nValue = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (    controller.ProtocolKey == "UCSS3301LINTV240001" ||
                    controller.ProtocolKey == "UCSS3301LINTV400001" ||
                    controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                    controller.ProtocolKey == "UCSS3301LPTINTV260001" ||
                    controller.ProtocolKey == "UCSS3301LINTV490001" ||
                    controller.ProtocolKey == "UCSS3301LINTV492001" ||
                    controller.ProtocolKey == "UCSS3301LINTV493001"  ||
                    controller.ProtocolKey == "UCSS3301LINTV495001"  || 
                    controller.ProtocolKey == "UCSS3301LINTV495002")
            {
                if (nValue > 19)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (nValue > 0)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }
            else
            {
                if (nValue > 4)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }
            // The value is hidden exactly when the unused branch was taken, because a formatted
            // temperature never equals that resource text.
            if (strValue == Res2Str("unused"))
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;


            item.Value3Current = strValue;

            //출수온도            
            nValue = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (controller.ProtocolKey == "UCSS3301LINTV240001" ||
                    controller.ProtocolKey == "UCSS3301LINTV400001" ||
                    controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                    controller.ProtocolKey == "UCSS3301LPTINTV260001" ||
                    controller.ProtocolKey == "UCSS3301LINTV490001" ||
                    controller.ProtocolKey == "UCSS3301LINTV492001" ||
                    controller.ProtocolKey == "UCSS3301LINTV493001" ||
                    controller.ProtocolKey == "UCSS3301LINTV495001" ||
                    controller.ProtocolKey == "UCSS3301LINTV495002" )
            {
                if (nValue > 19)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (nValue > 0)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }
            else
            {
                if (nValue > 4)
                    strValue = string.Format("{0:F1}℃", nValue * 0.1);
                else strValue = Res2Str("unused");
            }

            // Same visibility rule as Value3.
            if (strValue == Res2Str("unused"))
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;


            item.Value4Current = strValue;

            //제상 여부 (b1 Bit)
            item.IsDefrosting = (packet[34] & 2) > 0;

            //유닛 동작 여부
            item.IsRunning = controller.IsRunning;

            //경보 여부
            item.IsWarning = controller.IsWarning;

            //제어기 TCP 연결 여부
            item.IsConnected = true;
        }


        /// <summary>
        /// Floor Plan 출력 Panel에 출력
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="packet">Packet</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {                  
            // All Floor Plan drawing goes to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet); 
        }

        /// <summary>
        /// Floor Plan Panel 생성
        /// </summary>
        /// <returns>Floor Plan Panel</returns>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // A new panel is created on each call.
            return new UC_3301LPanel();
        }
        #endregion
       

        #region Control
        /// <summary>
        /// FloorPlan 화면에서 제어기 운전, 정지 제어
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="bRun">True - 운전, False - 정지</param>
        public void RunControl(Controller controller, bool bRun)
        {            
            // The run or stop request goes to XProtocolManager.ChangeBit for address 215, with the
            // run_handling label and the Run/Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }
        #endregion


        #region 정해진 시간에 Command 전송
        /// <summary>
        /// 0시 0분에 호출되므로 제어기 Clock Setting Command 전송 
        /// </summary>
        /// <param name="controller">대상 제어기</param>
        public void SetClock(Controller controller)
        {

        }
        #endregion


        #region Soldering Check를 위한 ICT Data 제공
        /// <summary>
        /// ICT 검사 Data 제공
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="list"></param>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData data;

            // The measurement record (ES01) is added only when connected, with both values scaled
            // from tenths. The status record (EC08) below is always added, so the list gains one
            // or two entries per call.
            if (controller.IsConnected)
            {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);                
                // Local time in a fixed sortable format.
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Copied only when the key exists. The stored value is cast to string, and a value
                // that is not a string throws here.
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(data);
            }

            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // "1" only when the controller is both connected and running. A disconnected
            // controller reports "0" even if IsRunning is still true.
            data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(data);

        }
        #endregion


        #region 시설별 추가 정보를 관리
        /// <summary>
        /// 시설별 추가 정보를 초기화
        /// </summary>
        /// <param name="controller"></param>
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string, so later lookups and the ICT export find the
            // key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// 시설별 추가 정보를 저장
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps the passed data. Any other key is stored with a null value,
            // replacing whatever was there.
            object val = null;
            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;

            }

            // Adds the key or overwrites its value, so repeated calls never add a duplicate key.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        /// <summary>
        /// 시설별 추가 정보를 불러옴
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="key"></param>
        public override string GetAdditionalData(Controller controller, string key)
        {
            // Only stall_type returns its stored value. If that value is null, null is returned
            // rather than an empty string. Missing keys and all other keys return an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                var val = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)val;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
