/*
 * Describes one dryer controller model to the monitoring program. GetPollingData builds two Modbus
 * read-holding-register requests per round, CheckRecvData joins the two replies into the
 * controller's data buffer, and the remaining methods decode that buffer into running and warning
 * flags, a warning list, dashboard text and change messages. Eight measured quantities keep one
 * fixed order everywhere: trend slots 0 to 7, summary and item addresses 224 to 231, Excel report
 * columns, printed log columns and trend item names. One shared instance comes from Instance();
 * per-controller data arrives through the Controller and buffers passed to each method.
 */
using MVVMBase;
using Common;
using Facilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Util;
using XControls;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own, so one object can serve every controller of this
    /// model; everything that varies comes in through the Controller, byte arrays and output
    /// objects passed to each method.
    /// </summary>
    class PT_ColdAirDryerDDC470OEMDradanorV100: BaseProcessProtocolData, IProcessProtocolData
    {
        // Bit masks of a status byte: BITn = 1 << n.
        private const byte BIT0 = 0x01, BIT1 = 0x02, BIT2 = 0x04, BIT3 = 0x08, BIT4 = 0x10, BIT5 = 0x20, BIT6 = 0x40, BIT7 = 0x80;


        static PT_ColdAirDryerDDC470OEMDradanorV100()
        {
        }

        /// <summary>
        /// volatile, so a thread that sees this field as non-null also sees a fully constructed
        /// object under the double-checked locking in Instance().
        /// </summary>
        static volatile PT_ColdAirDryerDDC470OEMDradanorV100 _instance = null;
        /// <summary>
        /// Lock object that serializes only the first creation of the shared instance.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Public, so other code can still create separate instances besides the shared one; with
        /// no fields of its own, each such instance behaves the same.
        /// </summary>
        public PT_ColdAirDryerDDC470OEMDradanorV100()
        {
        }

        /// <summary>                                                                
        /// 싱글톤 객체 리턴                                                            
        /// </summary>                                                               
        /// <returns>static PT_ColdAirDryerDDC470OEMDradanorV100</returns>                           
        public static PT_ColdAirDryerDDC470OEMDradanorV100 Instance()
        {
            // The first check avoids taking the lock on every call once the instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470OEMDradanorV100();
                }
            }

            return _instance;
        }

        /// <summary>                                                                
        /// 변화량 함수                                                               
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="itemName"> - 바뀐 항목 이름      </param>                         
        /// <param name="itemUnit"> - 바뀐 항목의 단위     </param>                       
        /// <param name="address">  - 바뀐 항목의 modbus address  </param>             
        /// <param name="value">    - 바뀐 항목의 현재 값 </param>                           
        /// <returns>변경 내용 (한글)                                             </returns>                                                   
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed in the switch below, so callers get an empty
            // string for registers that have no message format.
            string strChangedData = string.Empty;

            // Each case group picks how the new value is shown. Every message follows the pattern
            // "<itemName> <text from Res2Str("changed")> : <value text>". The enumerated cases
            // compare the double with ==, so they only match whole-number values.
            switch (address)
            {
                // Register 260 is an enumeration: 0 and 1 map to named modes. Any other value
                // gives the literal "unknown", which is not passed through Res2Str.
                case 260: //Control Mode
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dry"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("isothermal_isohumidity"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));                          
                    }
                    break;
                // Plain numeric settings. The double is printed with its default format and the
                // unit is appended with no space; for example, itemName "Set", unit "℃" and value
                // 25.5 give "Set <changed> : 25.5℃".
                case 261:
                case 262:
                case 264:
                case 283:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 293:
                case 294:
                case 322:
                case 323:
                case 324:
                case 325:
                case 345:
                case 346:
                case 347:
                case 348:
                case 350:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 359:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
                case 366:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:
                case 378:
                case 380:
                case 381:
                case 383:
                case 384:
                case 386:
                case 387:
                case 389:
                case 390:
                case 392:
                case 393:
                case 395:
                case 396:
                case 398:
                case 399:
                case 401:
                case 402:
                case 404:
                case 405:
                case 407:
                case 408:
                    {
                        strChangedData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // In these registers 0 stands for the setting being off and is shown as the unused
                // text. Any other value, negatives included, prints as a number with its unit.
                case 263:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 278:
                case 281:
                case 282:
                case 284:
                case 290:
                case 295:
                case 296:
                case 297:
                case 298:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 318:
                case 321:
                case 351:
                case 360:
                case 375:
                case 376:
                    {
                        if (value == 0)
                            strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strChangedData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Same scheme as the group above, except that 0 reads as the continue text instead
                // of unused.
                case 275:
                    {
                        if (value == 0)
                            strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continue"));
                        else
                            strChangedData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Two-state enumeration in which 0 is manual and 1 is auto; other values give the
                // unknown text.
                case 276:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // Three-way choice from 0 to 2. Register 280 below shares the first two labels but
                // has no third option.
                case 279:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                        else if (value == 2) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                case 280:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // A threshold marks these two as unused instead of a zero. A value of -1.1 or
                // lower shows the unused text, while -1.0 still prints as "-1" followed by the
                // unit.
                case 291:
                case 292:
                    {
                        if (value <= -1.1)
                            strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strChangedData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Same threshold scheme with a lower floor: -20.1 or below is unused, while -20.0
                // prints as a number with its unit.
                case 319:
                case 320:
                    {
                        if (value <= -20.1)
                            strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strChangedData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Here 0 is unused, and 1 and 2 choose between the two vaporization labels.
                case 341:
                case 342:
                case 343:
                case 344:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("vaporization_temp"));
                        else if (value == 2) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("vaporization_humi"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // Same as 341 to 344, except that 0 reads as manual rather than unused.
                case 358:
                case 367:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("vaporization_temp"));
                        else if (value == 2) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("vaporization_humi"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // On/off flag in which 0 is unused and 1 is used; other values give the unknown
                // text.
                case 377:
                    {
                        if (value == 0) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strChangedData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        else strChangedData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
            }

            return strChangedData;
        }

        /// <summary>                                                                
        /// 경고 확인                                                                
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="data">프로토콜 배열                                   </param>
        /// <param name="items">경고 목록, 키는 경고번호, 데이타는 경고내용 </param>
        /// <returns>경고 갯수                                                   </returns>                                            
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list is reported as -1, which callers can tell apart from a count of zero.
            if (items == null)
                return -1;

            // Clearing first means each key is added at most once per call, so the Add calls below
            // cannot throw on a key left over from an earlier poll.
            items.Clear();

            // Keys 0 to 7 come from bits 0 to 7 of the second byte of word 256, and keys 8 to 15
            // from bits 0 to 7 of its first byte. For example, a second byte of 0x05 adds key 0
            // (LP1) and key 2. Some entries are fixed text rather than Res2Str lookups.
            int pos = CalAddress.mGetConverterAddressPos(256);
            if ((data[pos + 1] & BIT0) > 0) items.Add(0, "LP1");
            if ((data[pos + 1] & BIT1) > 0) items.Add(1, "HP1");
            if ((data[pos + 1] & BIT2) > 0) items.Add(2, Res2Str("comp_overheat1"));
            if ((data[pos + 1] & BIT3) > 0) items.Add(3, Res2Str("condenser_fan1"));
            if ((data[pos + 1] & BIT4) > 0) items.Add(4, "LP2");
            if ((data[pos + 1] & BIT5) > 0) items.Add(5, "HP2");
            if ((data[pos + 1] & BIT6) > 0) items.Add(6, Res2Str("comp_overheat2"));
            if ((data[pos + 1] & BIT7) > 0) items.Add(7, Res2Str("condenser_fan2"));

            if ((data[pos + 0] & BIT0) > 0) items.Add(8, Res2Str("low_temper"));
            if ((data[pos + 0] & BIT1) > 0) items.Add(9, Res2Str("high_temper"));
            if ((data[pos + 0] & BIT2) > 0) items.Add(10, Res2Str("lp1_unstable"));
            if ((data[pos + 0] & BIT3) > 0) items.Add(11, Res2Str("lp2_unstable"));
            if ((data[pos + 0] & BIT4) > 0) items.Add(12, Res2Str("air_blow"));
            if ((data[pos + 0] & BIT5) > 0) items.Add(13, Res2Str("comp1"));
            if ((data[pos + 0] & BIT6) > 0) items.Add(14, Res2Str("comp2"));
            if ((data[pos + 0] & BIT7) > 0) items.Add(15, Res2Str("heater"));

            // Word 257 contributes only bits 0 to 2 of its second byte, as keys 16 to 18; its
            // other bits produce no entry here.
            pos = CalAddress.mGetConverterAddressPos(257);
            if ((data[pos + 1] & BIT0) > 0) items.Add(16, Res2Str("humidify"));
            if ((data[pos + 1] & BIT1) > 0) items.Add(17, Res2Str("dehumi"));
            if ((data[pos + 1] & BIT2) > 0) items.Add(18, Res2Str("rp"));

            // Word 258 supplies bits 4 to 7 of its second byte as keys 19 to 22, and bits 0 to 3
            // of its first byte as keys 23 to 26, so the keys stay contiguous across both bytes.
            pos = CalAddress.mGetConverterAddressPos(258);
            if ((data[pos + 1] & BIT4) > 0) items.Add(19, Res2Str("indoor_sensor"));
            if ((data[pos + 1] & BIT5) > 0) items.Add(20, Res2Str("oa_sensor"));
            if ((data[pos + 1] & BIT6) > 0) items.Add(21, Res2Str("pressure_sensor1_comm"));
            if ((data[pos + 1] & BIT7) > 0) items.Add(22, Res2Str("pressure_sensor2_comm"));
            if ((data[pos + 0] & BIT0) > 0) items.Add(23, Res2Str("hp1_sensor"));
            if ((data[pos + 0] & BIT1) > 0) items.Add(24, Res2Str("lp1_sensor"));
            if ((data[pos + 0] & BIT2) > 0) items.Add(25, Res2Str("hp2_sensor"));
            if ((data[pos + 0] & BIT3) > 0) items.Add(26, Res2Str("lp2_sensor"));

            // Returns the number of active warnings, between 0 and 27.
            return items.Count();
        }

        /// <summary>                                                                
        /// 운전 상태 확인                                                            
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="data">제습기 Protocol 배열</param>
        /// <returns>운전 상태                                              </returns>                                                          
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 1 (mask 0x02) of the second byte of word 255 decides the result; every
            // other bit of that word is ignored. data must reach word 255, since the index is used
            // without a length check.
            int pos = CalAddress.mGetConverterAddressPos(255);
            if ((data[pos + 1] & BIT1) > 0) //is running
                return true;

            return false;
        }

        /// <summary>                                                                
        /// 경고 상태 확인                                                            
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="data">제습기 Protocol 배열</param>
        /// <returns>경고 상태                                                </returns>                                                        
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests six consecutive bytes from the start of word 256 for any nonzero value, which
            // spans words 256 to 258 when each word takes two bytes. Because whole bytes are
            // tested, a bit that CheckWarningData does not list still makes this true. This flag
            // can therefore be set while the warning list is empty.
            int pos = CalAddress.mGetConverterAddressPos(256);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0 || data[pos + 4] > 0 || data[pos + 5] > 0)
                return true;

            return false;
        }

        /// <summary>                                                                
        /// 트랜드 데이터 로깅                                                         
        /// </summary>                                                               
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Feeds eight values into accumulation slots 0 to 7, each with a 0.1 factor. The slot
            // number here must match the fourth argument of the StatTrendData call for the same
            // quantity in SummaryTrendData, and the name order in GetTrendDataItems.
            AccumTrend(controller, 24, 0.1, 0); // indoor temp
            AccumTrend(controller, 25, 0.1, 1); // indoor humi
            AccumTrend(controller, 26, 0.1, 2); // oa temp
            AccumTrend(controller, 27, 0.1, 3); // oa humi
            AccumTrend(controller, 28, 0.1, 4); // cond temp
            AccumTrend(controller, 29, 0.1, 5); // eva temp
            AccumTrend(controller, 30, 0.1, 6); // hpa
            AccumTrend(controller, 31, 0.1, 7); // lpa
        }

        /// <summary>                                                                
        /// 통계 생성                                                                 
        /// </summary>                                                               
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Gathers statistics for the eight quantities, each under its address 224 to 231
            // together with the slot 0 to 7 that TrendDataLogging filled.
            TrendLogItems paramItems = new TrendLogItems(controller);

            StatTrendData(controller, paramItems, 224, 0, 1); //indoor temp
            StatTrendData(controller, paramItems, 225, 1, 1); //indoor humi
            StatTrendData(controller, paramItems, 226, 2, 1); //oa temp
            StatTrendData(controller, paramItems, 227, 3, 1); //oa humi
            StatTrendData(controller, paramItems, 228, 4, 1); //cond temp
            StatTrendData(controller, paramItems, 229, 5, 1); //eva temp
            StatTrendData(controller, paramItems, 230, 6, 1); //hpa
            StatTrendData(controller, paramItems, 231, 7, 1); //lpa

            // The logging buffer is cleared only after all eight StatTrendData calls have run. The
            // start time is then reset, so the next summary period is measured from this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return paramItems;
        }

        /// <summary>                                                                
        /// Excell Data Logging                                                      
        /// </summary>                                                               
        /// <param name="ws"></param>
        /// <param name="datum">-  함수 반환 시 다음 위치      </param>                     
        /// <param name="controller"></param>
        /// <param name="log">   - Pair<주소, 값배열> </param> 
        /// <returns></returns>                                                  
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from the layout or the value writing is caught and reported as false.
            // In that case datum is not advanced.
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                // Moves datum eight columns to the right, one column per quantity, so the next
                // controller's block starts right after this one. For example, datum 2 fills
                // columns 2 to 9 and leaves datum at 10.
                datum += (6 + 2);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>                                                                
        /// 보고서에 출력할 파라미터 및 단위, 노이즈 상한/하한 Output Value Range(+/-%) 를 리턴
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Lists the eight quantities by address in report order. The first four set
            // horizontalWidth to 10, and the last four keep the ExcelTrenditems default.
            ExcelDraw.ExcelTrendGroup trendGrp = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(Res2Str("indoor_temp"), 224) { horizontalWidth = 10 },                                              //indoor temp
                    new ExcelDraw.ExcelTrenditems(Res2Str("indoor_humi"), 225) { horizontalWidth = 10 },     //indoor humi
                    new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 226) { horizontalWidth = 10 },    //oa temp
                    new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 227) { horizontalWidth = 10 },    //oa humi
                    new ExcelDraw.ExcelTrenditems(Res2Str("hp1"), 228),  //cond temp
                    new ExcelDraw.ExcelTrenditems(Res2Str("lp1"), 229), //eva temp
                    new ExcelDraw.ExcelTrenditems(Res2Str("hp2"), 230),  //hpa
                    new ExcelDraw.ExcelTrenditems(Res2Str("lp2"), 231),  //lpa
                });

            return trendGrp;
        }

        /// <summary>                                                                
        /// 보고서 베이스 라인을 그린다                                                  
        /// </summary>                                                               
        /// <param name="ws"></param>
        /// <param name="datum">- row 기준            </param>                             
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // In this layout datum is a column, not a row: EPPlus GetAddress takes the row first.
            // Rows 4 to 6 hold headings, data rows start at row 7, and columns datum to datum+7
            // hold the eight quantities.
            if (ws == null)
                return;

            int index;
            string addr = string.Empty;

            // Row 4, merged across columns datum to datum+7, carries the controller name over the
            // whole block.
            index = datum + 6 + 1;
            addr = ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            // Each heading below is merged over rows 5 and 6 of a single column and moves one
            // column to the right each time; the two fill colors alternate from column to column.
            index = datum;

            //계측기 이름
            addr = ExcelCellBase.GetAddress(5, datum, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("indoor_temp"));
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("indoor_humi"));
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP1");
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP1");
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP2");
            index++;

            addr = ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP2");


            //테두리
            index = datum + 6 + 1;
            // Draws the outline of the whole block, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last data row because data rows run
            // from 7 to that row.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, index),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index),
                ExcelBorderStyle.Thin);


            // The top border of row 5 separates the name row from the headings. The bottom border
            // of row 6, set next, separates the headings from the data.
            index = datum + 6 + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;

            index = datum;
            index += 6 + 1;
            addr = ExcelCellBase.GetAddress(6, datum, 6, index);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Starts at datum+1 and steps by two. Left and right borders on columns datum+1,
            // datum+3 and datum+5, plus the left border of datum+7, draw a line between every pair
            // of neighboring columns, from row 5 to the last data row.
            index = datum;
            index++;

            //명칭
            addr = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            index += 2;
            addr = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            index += 2;
            addr = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            index += 2;
            addr = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            // Draws dotted lines under each data row except the last, whose bottom edge is already
            // part of the outer border, so there is one dotted line fewer than there are records.
            index = datum + 6 + 1;
            //단위 구분선
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, index);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes one quantity's records down a single column, putting record i in row 7 + i.
        /// Records whose bSet is false are skipped, so their cells stay blank. With
        /// bUseSetttingValue the guide value goes in col and the average in col + 1; every call in
        /// this class passes false. The array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries, or indexing throws.
        /// </summary>
        private void ExcelPrint(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, bool bUseSetttingValue)
        {
            string addr = string.Empty;

            // An address that is absent from the log, or that maps to a null array, leaves its
            // column blank instead of raising an error.
            if (logValues.ContainsKey(address))
            {
                LogValue[] vals = null;

                logValues.TryGetValue(address, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            if (bUseSetttingValue)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].guide);
                                addr = ExcelCellBase.GetAddress(7 + i, col + 1);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                            else
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>                                                                
        /// 보고서 데이타를 출력한다                                                     
        /// </summary>                                                               
        /// <param name="ws"></param>
        /// <param name="datum">     -  row 기준                 </param>               
        /// <param name="logValues"> - 제습기에 실제 로깅된 데이터 </param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // With a null worksheet or log nothing is written, yet ExcelPrintData still returns
            // true and advances datum as though a block had been added.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            string addr = string.Empty;
            // Column datum + k receives address 224 + k, matching the heading order in
            // ExcelBaseLayoutForDaily; reordering one without the other puts values under the
            // wrong headings.
            int index = datum;

            ExcelPrint(ws, logValues, 224, index, false); //indoor temp
            index++;

            ExcelPrint(ws, logValues, 225, index, false);//indoor humi
            index++;

            ExcelPrint(ws, logValues, 226, index, false); //oa temp
            index++;

            ExcelPrint(ws, logValues, 227, index, false);//oa humi
            index++;

            ExcelPrint(ws, logValues, 228, index, false);//hp1
            index++;

            ExcelPrint(ws, logValues, 229, index, false);//lp1
            index++;

            ExcelPrint(ws, logValues, 230, index, false);//hp2
            index++;

            ExcelPrint(ws, logValues, 231, index, false);//lp2

            return;
        }

        /// <summary>                                                                
        /// 트랜드에 그릴 서명을 Items에 넣는다                                           
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="items">리스트 출력 대상   </param> 
        /// <returns>8 <아이템 사이즈>                                               </returns>                          
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is replaced with eight names and 8 is
            // returned.
            if (items == null)
                return -1;

            items.Clear();

            // Position k in this list pairs with GetTrendDataItemAddress(k), so the two must
            // change together.
            items.Add(Res2Str("indoor_temp"));
            items.Add(Res2Str("indoor_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("hp1"));
            items.Add(Res2Str("lp1"));
            items.Add(Res2Str("hp2"));
            items.Add(Res2Str("lp2"));

            return items.Count();
        }

        /// <summary>                                                                
        /// 트랜드에 그려질 아이템의 주소 리턴                                          
        /// </summary>                                                               
        /// <param name="index"></param>
        /// <returns>지정된 address, 없으면 65535                   </returns>                                                      
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 7, so callers can tell that an index
            // has no address.
            ushort address = 65535;

            // Maps index k to address 224 + k; for example, index 3 gives 227.
            switch (index)
            {
                case 0:
                    address = 224;
                    break;
                case 1:
                    address = 225;
                    break;
                case 2:
                    address = 226;
                    break;
                case 3:
                    address = 227;
                    break;
                case 4:
                    address = 228;
                    break;
                case 5:
                    address = 229;
                    break;
                case 6:
                    address = 230;
                    break;
                case 7:
                    address = 231;
                    break;
            }

            return address;
        }

        /// <summary>                                                                
        /// 폴링 하려는 데이타의 총 갯수를 리턴                                          
        /// </summary>                                                               
        /// <returns>2                                                          </returns>                                                       
        public int GetPollingDataCount()
        {
            // Two requests per polling round, which GetPollingData builds for index 0 and index 1.
            return 2;
        }

        /// <summary>                                                                
        /// 폴링 하려는 데이타의 Array를 리턴                                            
        /// </summary>                                                               
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns>byte                                                   </returns>                                                       
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] packet;

            // Index 0 builds a Modbus read-holding-registers request (function 0x03) for 100
            // registers starting at 200. The eight bytes are the id, the function code, the start
            // address, the register count and a two-byte CRC.
            if(index == 0)
            {
                // The literal already contains the start and count bytes; the lines below write
                // the same values again from 200 and 100.
                packet = new byte[8] { id, 0x03, 0x00, 0xC8, 0x00, 0x64, 0x00, 0x00 };
                addr = 200;
                byte[] addr_bytes = BitConverter.GetBytes(addr);
                // On a little-endian host BitConverter puts the high byte at element 1, so writing
                // it first stores the value big-endian as Modbus expects; for example, 200 becomes
                // 0x00, 0xC8.
                packet[2] = addr_bytes[1]; packet[3] = addr_bytes[0];
                addr = 100;
                byte[] reg_bytes = BitConverter.GetBytes(addr);
                packet[4] = reg_bytes[1]; packet[5] = reg_bytes[0];
                // The CRC covers the first six bytes. Element 1 of its BitConverter bytes goes to
                // byte 6 and element 0 to byte 7.
                addr = CRC.GetCRC16(packet, 6);
                byte[] crcBytes = BitConverter.GetBytes(addr);
                packet[6] = crcBytes[1]; packet[7] = crcBytes[0];

                return packet;
            }
            else if(index == 1)
            {
                // Index 1 uses the same layout to read 110 registers from address 300, covering
                // addresses 300 to 409.
                packet = new byte[8] { id, 0x03, 0x01, 0x2C, 0x00, 0x6E, 0x00, 0x00 };
                addr = 300;
                byte[] addr_bytes = BitConverter.GetBytes(addr);
                packet[2] = addr_bytes[1]; packet[3] = addr_bytes[0];
                addr = 110;
                byte[] reg_bytes = BitConverter.GetBytes(addr);
                packet[4] = reg_bytes[1]; packet[5] = reg_bytes[0];
                addr = CRC.GetCRC16(packet, 6);
                byte[] crcBytes = BitConverter.GetBytes(addr);
                packet[6] = crcBytes[1]; packet[7] = crcBytes[0];

                return packet;
            }

            // Any other index yields null; only indexes 0 and 1 fall within GetPollingDataCount.
            return null;
        }

        /// <summary>                                                                
        /// 버퍼링이 제대로 되었는지 체크                                                
        /// </summary>                                                               
        /// <param name="packet"> - 체크 패킷 </param>
        /// <param name="length">  - 패킷 길이 </param>
        /// <param name="controller"></param>
        /// <returns></returns>               
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of zero is taken to mean the reply to the first request is
            // expected; any other count means the second. Replies must arrive in request order,
            // and a wrong length at either stage clears the buffer.
            if (controller.DataBufferingCount == 0)
            {
                // 205 bytes is the full reply to the 100-register read: 100 × 2 data bytes plus
                // the id, function code and byte count (3 bytes) and a 2-byte CRC. Passing length
                // minus 2 leaves out the trailing CRC while keeping the three header bytes at the
                // front.
                if (length == (200 + 5))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 225 bytes is the reply to the 110-register read: 220 data bytes plus 5. Data is
                // taken from index 3, past the id, function code and byte count. True is returned
                // only here, once both replies have been buffered.
                if (length == (225))
                {
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }

                // A wrong length on the second reply discards the first part as well, so the next
                // round starts again from the first request.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 로그 프린트할 수 있는 넓이 리턴(pixel 단위)
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 400 pixels fits the eight printed columns of 50 pixels each that PrintLogData places
            // side by side.
            return 400;
        }

        /// <summary>
        /// 로그 페이지 출력
        /// </summary>
        /// <param name="g"></param>
        /// <param name="logValues"></param>
        /// <param name="address"></param>
        /// <param name="y_offset"></param>
        private void PrintExcelData(Graphics g, Dictionary<ushort, LogValue[]> logValues,
            ushort address, int y_offset, int leftOffset, int PageNo)
        {
            // Each page prints DAILY_REPORT_RECORD_COUNT_PER_PAGE rows. The page whose number
            // equals DAILY_REPORT_PAGE_COUNT prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows
            // instead; this check uses the page number as passed in.
            int nRowCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nRowCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns a 1-based page number into a 0-based page index but leaves 0 as 0, so pages 0
            // and 1 both print the first records. On page 3 the first record read is number 2 ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;

            if (logValues.ContainsKey(address))
            {
                LogValue[] vals = null;

                logValues.TryGetValue(address, out vals);
                if (vals != null)
                {
                    // Each record is a 50 × 20 pixel cell. A set value is drawn as text with its
                    // box and an unset one as an empty box, so rows stay aligned across the
                    // columns.
                    for (int i = 0; i < nRowCount; i++)
                    {
                        if (vals[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect(vals[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), 
                                g, mTimeFont, leftOffset, y_offset, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, 20);
                        }
                        y_offset += 20;
                    }
                }
            }
            else
            {
                // An address that is absent from the log still gets empty boxes for every row. A
                // key whose array is null gets nothing drawn at all.
                for (int i = 0; i < nRowCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, 20);
                    y_offset += 20;
                }
            }

        }

        /// <summary>
        /// 로그 프린트
        /// </summary>
        /// <param name="g"></param>
        /// <param name="logValues"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The name band starts at y 70 and is 30 pixels high. The headings start at y 100 and
            // are 40 pixels high, so record rows begin at y 140. Columns are 50 pixels wide,
            // starting at leftOffset.
            int y_offset = 70;
            int printWidth = GetPrintPageWidth();
            
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, printWidth, 30, mSFAlignmentCenter);
            y_offset += 30;

            // The heading order must match the address order of the PrintExcelData calls below,
            // from 224 at leftOffset to 231 at leftOffset + 350.
            DrawTextWithRect(Res2Str("indoor_temp"), g, mNormalFont, leftOffset, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("indoor_humi"), g, mNormalFont, leftOffset + 50, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 100, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 150, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp1"), g, mNormalFont, leftOffset + 200, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp1"), g, mNormalFont, leftOffset + 250, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp2"), g, mNormalFont, leftOffset + 300, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp2"), g, mNormalFont, leftOffset + 350, y_offset, 50, 40, mSFAlignmentCenter);


            y_offset += 40;
            // Every column starts from the same y_offset because PrintExcelData receives it by
            // value, so the advancing inside one call does not carry over to the next.
            PrintExcelData(g, logValues, 224, y_offset, leftOffset, PageNo);

            PrintExcelData(g, logValues, 225, y_offset, leftOffset + 50, PageNo);

            PrintExcelData(g, logValues, 226, y_offset, leftOffset + 100, PageNo);

            PrintExcelData(g, logValues, 227, y_offset, leftOffset + 150, PageNo);

            PrintExcelData(g, logValues, 228, y_offset, leftOffset + 200, PageNo);

            PrintExcelData(g, logValues, 229, y_offset, leftOffset + 250, PageNo);

            PrintExcelData(g, logValues, 230, y_offset, leftOffset + 300, PageNo);

            PrintExcelData(g, logValues, 231, y_offset, leftOffset + 350, PageNo);
        }

        /// <summary>                                                                
        /// Controller 상세보기 View 리턴                                            
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <returns>View</returns>                                                 
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.DV_ColdAirDryerDDC470OEMDradanorV100 v = new DetailView.DV_ColdAirDryerDDC470OEMDradanorV100(controller);
            // The view's UI is initialized here, before it is returned.
            v.InitializeUI();

            return v;
        }

        /// <summary>                                                                
        /// ControllerItem UserControl 리턴                                        
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <returns>ControllerItem                                               </returns>                                                      
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four label and value pairs, each showing "-" until UpdateUIForControllerItem
            // fills in data. The third and fourth pairs are the ones UpdateUIForControllerItem
            // hides or shows depending on the mode.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("indoor_temp"), "-", 
                Res2Str("indoor_humi"), "-", 
                Res2Str("current_step2"), "-", 
                Res2Str("residual_time"), "-", 
                4, false, false, false);

            return item;
        }

        /// <summary>                                                                
        /// 통신 핑퐁 실패시 ControllerItem UserControl 정보 변경                            
        /// </summary>                                                               
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When a poll gets no reply, only the item's displayed data is reset; this method does
            // not change the controller.
            item.InitDataForNoReply();
        }

        /// <summary>                                                                
        /// 통신 핑퐁 성공시 ControllerItem UserControl 정보 변경                            
        /// </summary>                                                               
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short temp;

            // Registers 224 and 225 are read as signed 16-bit values, scaled by 0.1 and shown with
            // one decimal. For example, raw 253 shows "25.3℃" and raw -50 shows "-5.0℃".
            temp = CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1d);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 225);
            item.Value2Current = string.Format("{0:F1}%", temp * 0.1d);

            // Mode 1 from register 260, read with its high bit ignored, hides the third and fourth
            // values, and every other mode shows them. In GetControllingString, value 1 of
            // register 260 is the isothermal/isohumidity mode and 0 is the dry mode.
            UInt16 mode = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 260);

            if (mode == 1)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
            }
            else
            {
                // Bit 4 of the first byte of word 255 switches the third value to the completed
                // text. Otherwise the third value shows the number in register 232 followed by a
                // step label.
                int pos = CalAddress.mGetConverterAddressPos(255);
                if ((packet[pos] & BIT4) > 0)
                    item.Value3Current = Res2Str("completed_to_dry");
                else
                    item.Value3Current = string.Format("{0}{1}", CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 232), Res2Str("step_2"));

                // The high and low bytes of register 237 are printed as two zero-padded numbers
                // joined by a colon; for example, 1 and 5 give "01:05".
                item.Value4Current = string.Format("{0:D2}:{1:D2}",
                    CalAddress.mGetConverterAddrToHighByte(packet, 237),
                    CalAddress.mGetConverterAddrToLowByte(packet, 237));
                item.IsShowValue3 = true;
                item.IsShowValue4 = true;
            }

            // The running and warning flags come from the controller's stored state, not from this
            // packet. Only the connection flag is set here directly, and it is always set to true.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the whole panel update for this packet to the shared floor-plan processor.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>                                                                
        /// 컨트롤러 운전                                                              
        /// </summary>                                                               
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears mask 0x01 of register 255 through XProtocolManager, with "Run" or
            // "Stop" as the label. CheckControllerIsRunning reads the running state from mask 0x02
            // of a byte in the same word.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 255, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>                                                                
        /// 제습기 시간 설정(PC 시간)                                                     
        /// </summary>                                                               
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
    }
}
