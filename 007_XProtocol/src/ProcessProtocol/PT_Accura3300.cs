/*
 * Turns the latest raw register block of a power meter into warnings, trend statistics, reports
 * and UI values. Every reading is decoded from controller.byte_recent_data at a fixed address
 * measured from Util_Accura3300.START_ADDR: floats through mGetConverterAddrToFloatABCD and the
 * energy counter through mGetConverterAddrToInt32. The controller object carries the shared state.
 * additional_List holds the overcurrent threshold and delay. tempVariableList holds the
 * per-warning first-seen times and the MadeWarning bit mask, which CheckWarningData writes and
 * UpdateUIForControllerItem reads. TrendDataLogging fills loggingDataForStatus slots 0-4 once per
 * sample, and SummaryTrendData reads those same slots and then clears them, so its calls mark the
 * end of each interval.
 */
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using FloorPlanPanel = XProtocol.FPContainer.FloorPlanPanel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol.FPPProcess;
using XProtocol.Utility;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A single shared handler serves every controller of this type. All per-device state lives on
    /// the Controller passed in, not in instance fields, so one instance can serve many devices.
    /// </summary>
    public class PT_Accura3300 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a reference published by one thread visible to others that later test it
        /// outside the lock in Instance.
        /// </summary>
        private static volatile PT_Accura3300 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Absolute addresses of the two-register values this handler reads (the detail view reads the
        /// same ones): phase and average current, average line voltage, total power, total power
        /// factor and the 32-bit energy counter.
        /// </summary>
        private enum JALNOTIA_Accura3300_REG_ADDR
        {
            /// <summary>
            /// Addresses step by two because each value spans two 16-bit registers. They are cast
            /// to ushort and used as keys for trend and log data, so a changed value here orphans
            /// previously stored logs under the old address.
            /// </summary>
            SFACurrentValueA = 11021, SFACurrentValueB = 11023, SFACurrentValueC = 11025, SFACurrentValueS = 11027,
            SFAVoltage = 11035, SFAP = 11043, SFPF = 11067, SFApower = 11073,
        }

        /// <summary>
        /// Overcurrent warning keys; key n is bit n of the MadeWarning mask (the view reads 0x01 A,
        /// 0x02 B, 0x04 C, 0x08 average).
        /// </summary>
        private enum JALNOTIA_Accura3300_EVENT
        {
            /// <summary>
            /// Keys must stay below 8. CheckWarningData builds the mask as (byte)(1 &lt;&lt; key),
            /// and a shift of 8 or more would leave no bit in a byte.
            /// </summary>
            JALNOTIA_Accura3300_EVENT_A = 0, JALNOTIA_Accura3300_EVENT_B, JALNOTIA_Accura3300_EVENT_C, JALNOTIA_Accura3300_EVENT_S,
        }

        // Sheet column of the first data slot: after the name column and the two merged label columns.
        private static readonly int EXCEL_CONTROLLER_COLUMN_INDEX_DATA = EXCEL_CONTROLLER_COLUMN_INDEX + 3;

        // Print row heights: controller name, item header, one log record.
        private const int LINE_INTERVAL = CONTROLLER_NAME_CELL_HEIGHT;
        /// <summary>
        /// Header row height used under the controller-name row in PrintLogData.
        /// </summary>
        private const int LINE_INTERVAL2 = CELL_HEIGHT;
        /// <summary>
        /// Height of each record cell; PrintLogDataItem moves down by this much per record, whether
        /// the record has a value or not.
        /// </summary>
        private const int LINE_INTERVAL3 = CELL_HEIGHT;

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_Accura3300 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Accura3300();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the message only when address is 0 and itemName is one of the two overcurrent
        /// settings; any other combination returns an empty string. For example, itemName
        /// "OverCurrent", value 800 and unit "A" give "&lt;overcurrent&gt; &lt;changed&gt; : 800A",
        /// using the texts Res2Str returns.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strMsg = string.Empty;

            //정상적인 경우
            if (address == 0)
            {
                if (itemName == "OverCurrent")
                {
                    strMsg = string.Format("{0} {1} : {2}{3}", Res2Str("overcurrent"), Res2Str("changed"), value, itemUnit);
                }
                else if (itemName == "OverCurrentDelay")
                {
                    strMsg = string.Format("{0} {1} : {2}{3}", Res2Str("overcurrent") + Res2Str("delay_time"), Res2Str("changed"), value, itemUnit);
                }
            }

            return strMsg;
        }

        /// <summary>
        /// 경고 발생 여부를 확인하여, 경고가 발생할 경우 경고 메시지를 Item에 저장한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data">수신 전문</param>
        /// <param name="items">경고 아이템 집합</param>
        /// <returns>경고 개수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 before clearing, so a null collection is reported distinctly from "no
            // warnings" (0).
            if (items == null)
                return -1;

            // The caller's collection is emptied up front, so after any return it holds only this
            // call's warnings.
            items.Clear();
            // This protocol key returns 0 before the delay timers or MadeWarning are touched, so
            // any mask stored earlier for the controller stays as it was.
            if (controller.ProtocolKey == "PWACCURA3300100001")
                return 0;

            float curVal;

            // Both settings are read through the indexer with no ContainsKey check, so they must
            // already be present. InitAdditionalData seeds them only for the OVERCURRENT protocol
            // key. Convert.ToInt32 truncates nothing here because SetAdditionalData already stores
            // them as int.
            int warningValue = Convert.ToInt32(controller.additional_List["OverCurrent"]);
            int warningDelay = Convert.ToInt32(controller.additional_List["OverCurrentDelay"]);

            Dictionary<int, DateTime> curWarningDelay;
            // This dictionary lives in tempVariableList, not additional_List, despite sharing the
            // key name. It maps a warning key to the time that overcurrent was first seen, and
            // survives between calls.
            if (controller.tempVariableList.ContainsKey("OverCurrentDelay"))
            {
                curWarningDelay = (Dictionary<int, DateTime>)controller.tempVariableList["OverCurrentDelay"];
            }
            else
            {
                curWarningDelay = new Dictionary<int, DateTime>();
                controller.tempVariableList.Add("OverCurrentDelay", curWarningDelay);
            }

            // A threshold of 0 or less disables all four checks. items then stays empty, which
            // later clears every timer and zeroes the mask.
            if (warningValue > 0)
            {
                curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueA);
                // The comparison is >=, so a reading equal to the threshold counts. With a
                // threshold of 800, a phase A reading of exactly 800.0 adds key 0.
                if (curVal >= warningValue)
                {
                    items.Add((int)JALNOTIA_Accura3300_EVENT.JALNOTIA_Accura3300_EVENT_A, string.Format("{0}A {1}", Res2Str("current"), Res2Str("overcurrent")));
                }
                curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueB);
                if (curVal >= warningValue)
                {
                    items.Add((int)JALNOTIA_Accura3300_EVENT.JALNOTIA_Accura3300_EVENT_B, string.Format("{0}B {1}", Res2Str("current"), Res2Str("overcurrent")));
                }
                curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueC);
                if (curVal >= warningValue)
                {
                    items.Add((int)JALNOTIA_Accura3300_EVENT.JALNOTIA_Accura3300_EVENT_C, string.Format("{0}C {1}", Res2Str("current"), Res2Str("overcurrent")));
                }
                // The average current is checked separately from the three phases, so it can warn
                // even when no single phase does, or stay quiet while one phase warns.
                curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS);
                if (curVal >= warningValue)
                {
                    items.Add((int)JALNOTIA_Accura3300_EVENT.JALNOTIA_Accura3300_EVENT_S, string.Format("{0}Average {1}", Res2Str("current"), Res2Str("overcurrent")));
                }
            }

            int curKey;
            // Drops timers for keys not over threshold this time, so a current that falls back and
            // rises again starts its delay from zero. The loop walks by index from the end because
            // removing entries inside a foreach would invalidate the enumerator.
            for (int index = curWarningDelay.Count() - 1; index >= 0; index--)
            {
                curKey = curWarningDelay.ElementAt(index).Key;
                if (!items.ContainsKey(curKey))
                {
                    curWarningDelay.Remove(curKey);
                }
            }

            byte encode;
            byte madeWarning = 0;
            // With no delay configured, or nothing over threshold, every warning found is reported
            // at once and the else branch discards all pending timers.
            if (warningDelay > 0 && items.Count > 0)
            {
                DateTime curTime = DateTime.Now;

                // A set bit means that key was already reported on the previous call. Such keys
                // skip the delay test below and keep reporting while the current stays high.
                if (controller.tempVariableList.ContainsKey("MadeWarning"))
                    madeWarning = (byte)controller.tempVariableList["MadeWarning"];

                for (int index = items.Count() - 1; index >= 0; index--)
                {
                    curKey = items.ElementAt(index).Key;
                    encode = (byte)(1 << curKey);
                    if ((madeWarning & encode) == 0)
                    {
                        // An existing timer means the key is still waiting. With a delay of 300
                        // and a first sighting at t=0 s, a call at t=180 s gives 180 < 300, so the
                        // warning is withheld. A call at t=300 s is not below 300, so the warning
                        // is kept.
                        if (curWarningDelay.ContainsKey(curKey))
                        {
                            TimeSpan period = curTime - curWarningDelay[curKey];
                            if (period.TotalSeconds < warningDelay)
                            {
                                items.Remove(curKey);
                            }
                        }
                        else
                        {
                            // A first sighting starts the timer and withholds the warning this
                            // call. With a positive delay, a new overcurrent is therefore never
                            // reported on the call that first detects it.
                            curWarningDelay.Add(curKey, curTime);
                            items.Remove(curKey);
                        }
                    }
                }
            }
            else
            {
                curWarningDelay.Clear();
            }

            // The mask is rebuilt only from warnings that survived the delay. Phase A plus average
            // gives 0x01 | 0x08 = 0x09, and an empty result stores 0. The next call reads this
            // mask, and so does UpdateUIForControllerItem.
            madeWarning = 0;
            foreach (KeyValuePair<int, string> item in items)
            {
                encode = (byte)(1 << item.Key);
                madeWarning |= encode;
            }
            controller.AddTempVariableList("MadeWarning", madeWarning);

            // The count is taken after suppression, so it can be smaller than the number of values
            // over the threshold.
            return items.Count();
        }

        /// <summary>
        /// Returns true whatever the data holds.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //CheckWarningData에서 발생 여부를 확인하므로 여기서는 종전대로 유지
            return false;
        }

        // 해당 컨트롤러의 Trend 데이터를 로깅하도록 한다.
        public void TrendDataLogging(Controller controller)
        {
            // Slot order is fixed: 0 average current, 1 line voltage, 2 power, 3 power factor, 4
            // energy counter. SummaryTrendData reads the same indexes, and GetTrendDataItemAddress
            // and GetTrendDataItems follow the same order.
            float curVal;
            int wValue;
            int index = 0;

            curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS);
            // A count of 0 marks the first sample of an interval. The sample seeds max, min and
            // sum together, so min is not left at a stale or zero value.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max =
                controller.loggingDataForStatus[index].min =
                controller.loggingDataForStatus[index].sum = curVal;
            }
            else
            {
                if (curVal > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = curVal;
                if (curVal < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = curVal;
                controller.loggingDataForStatus[index].sum += curVal;
            }
            // count is incremented after the update on both branches. SummaryTrendData divides sum
            // by it to get the average.
            controller.loggingDataForStatus[index].count++;

            index = 1;
            curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage);
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max =
                controller.loggingDataForStatus[index].min =
                controller.loggingDataForStatus[index].sum = curVal;
            }
            else
            {
                if (curVal > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = curVal;
                if (curVal < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = curVal;
                controller.loggingDataForStatus[index].sum += curVal;
            }
            controller.loggingDataForStatus[index].count++;

            index = 2;
            curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFAP);
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max =
                controller.loggingDataForStatus[index].min =
                controller.loggingDataForStatus[index].sum = curVal;
            }
            else
            {
                if (curVal > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = curVal;
                if (curVal < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = curVal;
                controller.loggingDataForStatus[index].sum += curVal;
            }
            controller.loggingDataForStatus[index].count++;

            index = 3;
            curVal = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFPF);
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max =
                controller.loggingDataForStatus[index].min =
                controller.loggingDataForStatus[index].sum = curVal;
            }
            else
            {
                if (curVal > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = curVal;
                if (curVal < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = curVal;
                controller.loggingDataForStatus[index].sum += curVal;
            }
            controller.loggingDataForStatus[index].count++;

            index = 4;
            // The energy counter is read as a 32-bit integer rather than a float.
            wValue = CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFApower);
            // The energy slot is overwritten instead of accumulated, and count is forced to 1. Its
            // summary therefore reports the latest counter reading, not an interval average.
            controller.loggingDataForStatus[index].max =
            controller.loggingDataForStatus[index].min =
            controller.loggingDataForStatus[index].sum = wValue;
            controller.loggingDataForStatus[index].count = 1;
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems for the interval, then empties the
        /// buffer. Calling it consumes the data gathered since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems data = new TrendLogItems(controller);

            int index = 0;
            // A slot with no samples adds no trend item, which also avoids dividing by a zero
            // count.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count, rounded to one decimal along with max and
                // min. For example, a sum of 2404.2 over 10 samples gives 240.42, stored as 240.4.
                // AddTrendItem takes max, then average, then min.
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                data.AddTrendItem((ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS, max, avg, min);
            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                data.AddTrendItem((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage, max, avg, min);
            }

            index = 2;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                data.AddTrendItem((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP, max, avg, min);
            }

            index = 3;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                data.AddTrendItem((ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF, max, avg, min);
            }

            index = 4;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                min = controller.loggingDataForStatus[index].min;
                // The energy slot is not rounded. Since TrendDataLogging sets its count to 1 and
                // sum to the last reading, max, average and min all equal that reading.
                avg = (double)controller.loggingDataForStatus[index].sum;
                data.AddTrendItem((ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower, max, avg, min);
            }
            // ClearLoggingBuffer runs only after all five slots have been read.
            // first_data_logging_time is then restamped to begin the next interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return data;
        }

        /// <summary>
        /// Draws the fixed frame first, then the values, and only then advances datum by
        /// EXCEL_CONTROLLER_REPORT_OFFSET so the next controller starts past this block. Any
        /// exception returns false with datum unchanged, so the caller can tell the block failed.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum += BaseProcessProtocolData.EXCEL_CONTROLLER_REPORT_OFFSET;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Label and address pairs follow the same order as the sheet lanes and trend slots:
            // current, line voltage, power, power factor, energy.
            ExcelTrendGroup data = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("current"), (ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS),
                new ExcelTrenditems(Res2Str("line_voltage"), (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage),
                new ExcelTrenditems(Res2Str("electric_power"), (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP),
                new ExcelTrenditems(Res2Str("power_factor"), (ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF),
                new ExcelTrenditems(Res2Str("electrical_energy"), (ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower)
            });

            return data;
        }

        /// <summary>
        /// Draws one controller's frame: a merged name cell, a merged label per value and thin or
        /// dotted borders. In EPPlus, ExcelCellBase.GetAddress takes the row first. So here datum
        /// and the local row select sheet columns (one lane per value), while the ...COLUMN_INDEX
        /// constants select sheet rows.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            // Lanes run from datum to datum + 4: five lanes, one per value in template order.
            int MERGE_OFFSET = 4;
            string address = string.Empty;

            // Left-top about Controller's name.
            row = datum + MERGE_OFFSET;

            // The name cell is merged across all five lanes so it spans the whole block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX, datum,
                                        BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each label call sets the width of the current lane, then builds its address with
            // row++. The merged label therefore covers the current lane, and the next width call
            // already refers to the following lane.
            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                        (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("current"));

            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                        (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("voltage"));

            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                        (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("electric_power"));

            ws.Column(row).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                        (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("power_factor"));

            // The energy lane gets width 10.0 instead of 6.63, the only lane sized differently.
            ws.Column(row).Width = 10.0;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                        (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("electrical_energy"));

            row = datum + MERGE_OFFSET;
            // The outer box reaches EXCEL_CONTROLLER_COLUMN_INDEX + 2 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. That is the last record slot, because slot i sits
            // at EXCEL_CONTROLLER_COLUMN_INDEX_DATA + i = EXCEL_CONTROLLER_COLUMN_INDEX + 3 + i.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX, row),
                                OfficeOpenXml.ExcelCellBase.GetAddress((EXCEL_CONTROLLER_COLUMN_INDEX + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress((EXCEL_CONTROLLER_COLUMN_INDEX + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT), row),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + MERGE_OFFSET; // Contents의 아래 라인
            // Thin Top and Bottom edges on the first label position across all five lanes.
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), datum,
                                                                         (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += MERGE_OFFSET;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), datum,
                                                                         (BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 2), row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row++;
            // Starts at lane datum + 1, the voltage lane, and sets thin Left and Right edges over
            // the labels and every record slot. Lane datum + 3 follows below. Lanes datum, datum +
            // 2 and datum + 4 get no such edges here.
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                                                          (EXCEL_CONTROLLER_COLUMN_INDEX + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress((BaseProcessProtocolData.EXCEL_CONTROLLER_COLUMN_INDEX + 1), row,
                                                                          (EXCEL_CONTROLLER_COLUMN_INDEX + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + MERGE_OFFSET;
            // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, giving dotted Bottom edges to slots
            // 0 through count - 2 across all lanes. With 24 records, slots 0-22 get dotted edges
            // and slot 23 relies on the outer box.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress((col + EXCEL_CONTROLLER_COLUMN_INDEX_DATA),
                                                                   datum,
                                                               (col + EXCEL_CONTROLLER_COLUMN_INDEX_DATA),
                                                                   row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each record's avg into its slot, one lane per value. Records whose bSet is false
        /// stay blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
        /// shorter one throws, and the public wrapper turns that into false.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            row = datum;
            // A missing key leaves the current lane blank, and the rest of the block is still
            // written.
            if (logValues.ContainsKey((ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS))
            {
                LogValue[] datas = null;

                if (logValues.TryGetValue((ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS, out datas))
                {
                    if (datas != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (datas[i].bSet)
                            {
                                // Record i lands at EXCEL_CONTROLLER_COLUMN_INDEX_DATA + i, just
                                // past the name and label positions, in this value's lane.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + EXCEL_CONTROLLER_COLUMN_INDEX_DATA, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, datas[i].avg);
                            }
                        }
                    }
                }
            }

            // The lane advances whether or not current was present, so every value stays under the
            // label drawn for it by ExcelBaseLayout.
            row++;
            if (logValues.ContainsKey((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage))
            {
                LogValue[] datas = null;

                if (logValues.TryGetValue((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage, out datas))
                {
                    if (datas != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (datas[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + EXCEL_CONTROLLER_COLUMN_INDEX_DATA, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, datas[i].avg);
                            }
                        }
                    }
                }
            }

            row += 1;
            if (logValues.ContainsKey((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP))
            {
                LogValue[] datas = null;

                if (logValues.TryGetValue((ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP, out datas))
                {
                    if (datas != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (datas[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + EXCEL_CONTROLLER_COLUMN_INDEX_DATA, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, datas[i].avg);
                            }
                        }
                    }
                }
            }

            row += 1;
            if (logValues.ContainsKey((ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF))
            {
                LogValue[] datas = null;

                if (logValues.TryGetValue((ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF, out datas))
                {
                    if (datas != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (datas[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + EXCEL_CONTROLLER_COLUMN_INDEX_DATA, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, datas[i].avg);
                            }
                        }
                    }
                }
            }

            row += 1;
            if (logValues.ContainsKey((ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower))
            {
                LogValue[] datas = null;

                if (logValues.TryGetValue((ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower, out datas))
                {
                    if (datas != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // For energy, avg holds the counter reading, because SummaryTrendData
                            // sets average equal to the last value.
                            if (datas[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + EXCEL_CONTROLLER_COLUMN_INDEX_DATA, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, datas[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it replaces the list's contents with five labels
        /// whose positions match the indexes accepted by GetTrendDataItemAddress, and returns 5.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("current"));
            items.Add(Res2Str("line_voltage"));
            items.Add(Res2Str("electric_power"));
            items.Add(Res2Str("power_factor"));
            items.Add(Res2Str("electrical_energy"));

            return items.Count();
        }

        /// <summary>
        /// Index 0-4 maps to the same values as the trend slots. Any other index returns 0xFFFF,
        /// which does not collide with any of the register addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort uAddress = 0xFFFF;

            //ACCURA 3300
            if (index == 0)
            {
                uAddress = (ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS;
            }
            else if (index == 1)
            {
                uAddress = (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage;
            }
            else if (index == 2)
            {
                uAddress = (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP;
            }
            else if (index == 3)
            {
                uAddress = (ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF;
            }
            else if (index == 4)
            {
                uAddress = (ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower;
            }

            return uAddress;
        }

        /// <summary>
        /// Returns -1 whatever state the controller is in.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// Returns null for every id and index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 수신 받은 packet이 해당 Controller에 대한 response인지 확인 (response packet의 ID vs.Controller의 ID 비교)
        /// </summary>
        /// <param name="controller"> Controller Instance</param>
        /// <param name="packet">수신 packet </param>
        /// <param name="length">수신 packet 수</param>
        /// <returns>Return True when recevied packet is response for the Comntroller, else Return False</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet, regardless of its content or length.
            return false;
        }

        /// <summary>
        /// Five columns of 100 each, matching the offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws the block for one page. The name row spans the full 500 width starting at y 70,
        /// then a header row of five 100-wide labels, then one record column per value, placed at
        /// offsets 0, 100, 200, 300 and 400.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y_offset = 70;
            int iColWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, iColWidth, LINE_INTERVAL, mSFAlignmentCenter);
            y_offset += LINE_INTERVAL;
            DrawTextWithRect(Res2Str("current"), g, mNormalFont, leftOffset, y_offset, 100, LINE_INTERVAL2, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("line_voltage"), g, mNormalFont, leftOffset + 100, y_offset, 100, LINE_INTERVAL2, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("electric_power"), g, mNormalFont, leftOffset + 200, y_offset, 100, LINE_INTERVAL2, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("power_factor"), g, mNormalFont, leftOffset + 300, y_offset, 100, LINE_INTERVAL2, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("electrical_energy"), g, mNormalFont, leftOffset + 400, y_offset, 100, LINE_INTERVAL2, mSFAlignmentCenter);

            y_offset += LINE_INTERVAL2;
            PrintLogDataItem(g, logValues, leftOffset, y_offset, (ushort)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS, PageNo); //current
            PrintLogDataItem(g, logValues, leftOffset + 100, y_offset, (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage, PageNo); //voltage
            PrintLogDataItem(g, logValues, leftOffset + 200, y_offset, (ushort)JALNOTIA_Accura3300_REG_ADDR.SFAP, PageNo); //power
            PrintLogDataItem(g, logValues, leftOffset + 300, y_offset, (ushort)JALNOTIA_Accura3300_REG_ADDR.SFPF, PageNo); //power factor
            PrintLogDataItem(g, logValues, leftOffset + 400, y_offset, (ushort)JALNOTIA_Accura3300_REG_ADDR.SFApower, PageNo); //Total power
        }

        /// <summary>
        /// Draws one value's records for a page. Each record is its avg text, or an empty 100-wide
        /// box when bSet is false.
        /// </summary>
        private void PrintLogDataItem(Graphics g, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int y_offset, ushort addr, int PageNo)
        {
            int record_num_per_page = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The test runs before PageNo is made zero-based, so DAILY_REPORT_PAGE_COUNT is
            // compared as a 1-based page number. That last page draws
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE records.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                record_num_per_page = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts a 1-based page to a 0-based one. Page 0 is left as is, so pages 0 and 1
            // both start at record 0.
            if (PageNo != 0)
                PageNo -= 1;

            if (logValues.ContainsKey(addr))
            {
                LogValue[] value = null;

                if (logValues.TryGetValue(addr, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < record_num_per_page; i++)
                        {
                            // The record index is the page's start plus i. On page 2 the loop
                            // reads records DAILY_REPORT_RECORD_COUNT_PER_PAGE onward, so the
                            // array must reach past that start plus record_num_per_page.
                            if (value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                // avg is printed with its default ToString, so the one-decimal
                                // rounding applied in SummaryTrendData is the only formatting
                                // these values get.
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 100, LINE_INTERVAL3, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 100, LINE_INTERVAL3); //item표
                            }
                            y_offset += LINE_INTERVAL3;
                        }
                    }
                }
            }
            else
            {
                // With no data for the address, the code still draws placeholder boxes to keep the
                // row count. These boxes are 50 wide rather than 100.
                for (int i = 0; i < record_num_per_page; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, LINE_INTERVAL3); //item표
                    y_offset += LINE_INTERVAL3;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is created and InitializeUI runs before the view is returned, so callers
            // receive it ready to show.
            BaseDetailView baseDetailView = new DV_Accura3300(controller, controller.Name);  //BaseDetailView 생성
            baseDetailView.InitializeUI();
            return baseDetailView;
        }

        //컨트롤러 UI 생성하기
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Labels and units are given in the order of Value1Current through Value4Current as
            // set in UpdateUIForControllerItem: current, line voltage, power, energy. Power factor
            // does not appear on the tile.
            XControls.ControllerItem controller_ui = new XControls.ControllerItem(
                                                controller.ConverterID,
                                                controller.ID,
                                                controller.Name,
                                                Res2Str("current"), "A",
                                                Res2Str("line_voltage"), "V",
                                                Res2Str("electric_power"), "㎾",
                                                Res2Str("electrical_energy"), "㎾h",
                                                4,
                                                false, // isTemperature
                                                false, // IsHumidityUsedu
                                                false  // IsHumidityWarning
                                            );
            return controller_ui;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Hands the tile to InitDataForNoReply; the controller's own data is not changed.
            item.InitDataForNoReply();
        }

        //수신된 Data로 컨트롤러 UI 갱신
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            float fValue;
            int iValue;

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFACurrentValueS);
            // Floats are shown with one decimal, so 123.456 becomes "123.5A".
            item.Value1Current = string.Format("{0:F1}A", fValue);

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFAVoltage);
            item.Value2Current = string.Format("{0:F1}V", fValue);

            fValue = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFAP);
            item.Value3Current = string.Format("{0:F1}㎾", fValue);

            // The energy counter is shown as a whole number, with no decimal formatting.
            iValue = CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data, (int)Util_Accura3300.START_ADDR, (int)JALNOTIA_Accura3300_REG_ADDR.SFApower);
            item.Value4Current = string.Format("{0}㎾h", iValue);

            // Running and connected are set true on every update, since receiving data is taken to
            // mean the device answered.
            item.IsRunning = true;

            // The warning flag comes only from the mask stored by CheckWarningData, so the tile
            // turns red only after the delay has passed. The (byte) cast unboxes, so the stored
            // object must be a byte. CheckWarningData stores one, and SetTempVariableData converts
            // text for this key.
            if (controller.tempVariableList.ContainsKey("MadeWarning"))
                item.IsWarning = ((byte)controller.tempVariableList["MadeWarning"] > 0);
            else
                item.IsWarning = false;

            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel update is handed to the FPP_Accura3300 singleton.
            FPP_Accura3300.Instance.UpdateFPP(panel, controller, packet);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Defaults of threshold 800 and delay 300 are seeded only for this protocol key.
            // CheckWarningData compares the delay with elapsed TotalSeconds, so 300 means five
            // minutes.
            if (controller.ProtocolKey == "PWACCURA3300OVERCURRENT100001")
            {
                UpdateDictionaryValue(controller.additional_List, "OverCurrent", 800);
                UpdateDictionaryValue(controller.additional_List, "OverCurrentDelay", 300);
            }
        }

        /// <summary>
        /// Both overcurrent settings are parsed as double and truncated to int, so "850.7" is
        /// stored as 850. Other keys are stored exactly as given. Existing entries are overwritten,
        /// and new ones are added.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object newData = data;
            switch (key)
            {
                case "OverCurrent":
                case "OverCurrentDelay":
                    newData = (int)Convert.ToDouble(data);
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = newData;
            else
                controller.additional_List.Add(key, newData);
        }

        /// <summary>
        /// Returns integer text only for the two overcurrent settings. An absent key, or any other
        /// key, yields an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                switch (key)
                {
                    case "OverCurrent":
                    case "OverCurrentDelay":
                        return Convert.ToInt32(data).ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// MadeWarning text is parsed as double and narrowed to byte, so "9" becomes the mask 0x09.
        /// Other keys are stored as the original string.
        /// </summary>
        public override void SetTempVariableData(Controller controller, string key, string data)
        {
            object newData = data;
            switch (key)
            {
                case "MadeWarning":
                    newData = (byte)Convert.ToDouble(data);
                    break;
            }

            if (controller.tempVariableList.ContainsKey(key))
                controller.tempVariableList[key] = newData;
            else
                controller.tempVariableList.Add(key, newData);
        }

        /// <summary>
        /// Only MadeWarning is returned, as decimal text. Any other or absent key yields an empty
        /// string.
        /// </summary>
        public override string GetTempVariableData(Controller controller, string key)
        {
            if (controller.tempVariableList.ContainsKey(key))
            {
                object data = controller.tempVariableList[key];
                switch (key)
                {
                    case "MadeWarning":
                        return Convert.ToByte(data).ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The body is empty, so the call has no effect for this device type.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// The body is empty, so no clock value is written.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
