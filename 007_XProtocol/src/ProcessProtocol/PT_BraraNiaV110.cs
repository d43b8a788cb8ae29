/*
 * Adapts one controller model to the shared process-protocol interface. It builds the two
 * register-read poll frames, joins their two replies into the controller's buffer, and decodes
 * that buffer into alarm lists, run and warning flags, and list-row values. Eleven measured
 * channels, reported under addresses 230 to 240, drive the rest: TrendDataLogging adds scaled
 * samples to the controller's eleven logging slots, and SummaryTrendData turns them into max,
 * average and min entries and then clears the slots. The same address order and label keys repeat
 * in the Excel template, the Excel layout and data columns, the printed page, the trend item list
 * and the index-to-address lookup, so they must change together. Writes go through
 * XProtocolManager, and one shared instance is handed out by Instance().
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using System.Windows.Controls;
using System.Windows;
using System.Security;
using System.Windows.Documents;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Newtonsoft.Json;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Data;

using XProtocol.ProcessProtocol;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Common;
using Common.ExcelDraw;
using XControls;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Relies on BaseProcessProtocolData for Res2Str, the Excel and print helpers, the colour, font
    /// and alignment fields, and GetFC16Packet. Every interface member here takes the controller,
    /// and where needed its packet, as arguments, so this class holds no per-controller fields of
    /// its own.
    /// </summary>
    internal class PT_BraraNiaV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance sees a fully
        /// constructed object, not a reference published before construction finished.
        /// </summary>
        static volatile PT_BraraNiaV110 _instance = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The first null test avoids taking the lock once the instance
        /// exists. The second test, inside the lock, stops two threads that both saw null from each
        /// creating an object. Every caller gets the same instance.
        /// </summary>
        public static PT_BraraNiaV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BraraNiaV110();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Decodes the alarm words at addresses 250 and 251 into numbered alarm texts keyed 0 to 30
        /// in bit order, and returns how many it found, or -1 when items is null. The dictionary is
        /// cleared first, so it holds only the current alarms, and each key is added at most once
        /// per call, so Add never meets a duplicate key. For example, word 250 = 0x0101 with word
        /// 251 = 0 gives {0: "AI1", 8: the low_temper text} and a result of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Word 250: bits 0 to 7 name the analog inputs directly, and bits 8 to 13 and bit 15
            // use resource texts. Bit 14 (0x4000) has no entry, which is why bit 15 takes key 14
            // and the keys stay contiguous.
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if ((value & 0x0001) > 0) items.Add(0, "AI1");
            if ((value & 0x0002) > 0) items.Add(1, "AI2");
            if ((value & 0x0004) > 0) items.Add(2, "AI3");
            if ((value & 0x0008) > 0) items.Add(3, "AI4");
            if ((value & 0x0010) > 0) items.Add(4, "AI5");
            if ((value & 0x0020) > 0) items.Add(5, "AI6");
            if ((value & 0x0040) > 0) items.Add(6, "AI7");
            if ((value & 0x0080) > 0) items.Add(7, "AI8");
            if ((value & 0x0100) > 0) items.Add(8, Res2Str("low_temper"));
            if ((value & 0x0200) > 0) items.Add(9, Res2Str("high_temper"));
            if ((value & 0x0400) > 0) items.Add(10, Res2Str("low_humi"));
            if ((value & 0x0800) > 0) items.Add(11, Res2Str("high_humi"));
            if ((value & 0x1000) > 0) items.Add(12, Res2Str("control_sensor"));
            if ((value & 0x2000) > 0) items.Add(13, Res2Str("blackout"));
            if ((value & 0x8000) > 0) items.Add(14, Res2Str("fire"));

            // Word 251 continues the numbering at key 15. Its low byte pairs a communication alarm
            // and a sensor alarm for each of four sensors, and its high byte gives eight fan
            // alarms, so all sixteen bits are used.
            value = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if ((value & 0x0001) > 0) items.Add(15, Res2Str("sensor1_comm"));
            if ((value & 0x0002) > 0) items.Add(16, Res2Str("sensor1"));
            if ((value & 0x0004) > 0) items.Add(17, Res2Str("sensor2_comm"));
            if ((value & 0x0008) > 0) items.Add(18, Res2Str("sensor2"));
            if ((value & 0x0010) > 0) items.Add(19, Res2Str("sensor3_comm"));
            if ((value & 0x0020) > 0) items.Add(20, Res2Str("sensor3"));
            if ((value & 0x0040) > 0) items.Add(21, Res2Str("sensor4_comm"));
            if ((value & 0x0080) > 0) items.Add(22, Res2Str("sensor4"));
            // The fan alarms run 1-1 to 4-1 and then 1-2 to 4-2, keys 23 to 30.
            if ((value & 0x0100) > 0) items.Add(23, "OA FAN1-1");
            if ((value & 0x0200) > 0) items.Add(24, "OA FAN2-1");
            if ((value & 0x0400) > 0) items.Add(25, "OA FAN3-1");
            if ((value & 0x0800) > 0) items.Add(26, "OA FAN4-1");
            if ((value & 0x1000) > 0) items.Add(27, "OA FAN1-2");
            if ((value & 0x2000) > 0) items.Add(28, "OA FAN2-2");
            if ((value & 0x4000) > 0) items.Add(29, "OA FAN3-2");
            if ((value & 0x8000) > 0) items.Add(30, "OA FAN4-2");

            // Number of alarms added; 0 means no tested bit was set in either word.
            return items.Count();
        }

        /// <summary>
        /// Reads the run state from address 252 by testing mask 0x02 in the byte at pos + 1, where
        /// pos is the byte offset CalAddress gives for that address. Mask 0x02 is bit number 1, the
        /// same bit RunControl writes through ChangeBit on address 252, so reading and writing
        /// refer to one flag.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(252);

            if ((data[pos + 1] & 0x02) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the offset of address 250 is
        /// nonzero, which covers the bytes CheckWarningData reads as words 250 and 251.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(250);

            // Every bit counts here, so one set bit anywhere in the four bytes is enough.
            if ((data[pos] > 0) || (data[pos + 1] > 0) || (data[pos + 2] > 0) || (data[pos + 3] > 0))
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per channel to the controller's eleven logging slots. Slot i takes
        /// recent_data[30 + i] scaled by 0.1, and SummaryTrendData later reports slot i under
        /// address 230 + i. For example, raw values 235, 241 and 239 arriving in slot 0 leave max
        /// 24.1, min 23.5, a sum of about 71.5 and count 3. loggingDataForStatus needs at least
        /// eleven entries, or the later blocks index past its end.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // index steps through slots 0 to 10 alongside recent_data 30 to 40, and the eleven
            // blocks below differ only in that pair.
            int index = 0;
            // The raw value is scaled by 0.1, so 235 becomes 23.5. max, min and sum hold the
            // scaled value, not the raw one.
            double value = controller.recent_data[30] * 0.1;

            // First sample of a period: the slot is seeded rather than compared, because max and
            // min hold no valid sample yet.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            // count goes up in both branches and is the divisor SummaryTrendData uses for the
            // average.
            controller.loggingDataForStatus[index].count++;

            index += 1;
            // Slot 1 reads recent_data[31] and is reported as address 231. The same seed-or-update
            // steps follow for each later slot.
            value = controller.recent_data[31] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[32] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[33] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[34] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[35] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[36] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[37] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[38] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            value = controller.recent_data[39] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;

            index += 1;
            // Slot 10, the last, reads recent_data[40] and is reported as address 240.
            value = controller.recent_data[40] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;

                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }

            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Turns the slots filled by TrendDataLogging into one TrendLogItems entry per slot that
        /// has samples, adding address 230 + i with max, average and min, each rounded to one
        /// decimal. The average is sum / count, so the example sum of 71.5 over count 3 gives
        /// 23.83…, stored as 23.8. A slot with count 0 adds no entry, which also keeps the division
        /// away from zero. It reads the buffer before clearing it, so it must run after the samples
        /// it should cover have been logged.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            // Scratch values, overwritten for each slot before use.
            max = min = avg = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            int index = 0;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                // Math.Round given only a digit count rounds a midpoint to the even neighbour.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Argument order is max, then average, then min.
                logItems.AddTrendItem(230, max, avg, min);
            }

            index++;
            // Slot 1 maps to address 231, and each block below repeats this with the next slot and
            // the next address.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(231, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(232, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(233, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(234, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(235, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(236, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(237, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(238, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(239, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                // Slot 10 closes the range at address 240, matching the eleven trend columns used
                // everywhere else in this class.
                logItems.AddTrendItem(240, max, avg, min);
            }

            // Cleared only after all eleven slots have been read, because every value above comes
            // from this buffer.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Draws this controller's eleven-column block into the worksheet starting at column datum:
        /// the header layout first, then the logged values, then datum moves eleven columns right
        /// so the next controller's block starts beside it. Any exception in either step is
        /// swallowed and reported as false. datum then stays unchanged, because the advance comes
        /// after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // 11 equals the number of columns used, datum through datum + 10.
                datum += 11;

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the eleven exported trend columns as label and address pairs, 230 to 240. The
        /// order matches GetTrendDataItems and the Excel and print columns, and each column has a
        /// width of 10.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("control_temper"), 230) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("control_humi"), 231) {horizontalWidth = 10.0},
                new ExcelTrenditems(Res2Str("oa_temper"), 232) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number1_sensor_temp"), 233) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number1_sensor_humi"), 234) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number2_sensor_temp"), 235) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number2_sensor_humi"), 236) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number3_sensor_temp"), 237) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number3_sensor_humi"), 238) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number4_sensor_temp"), 239) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("number4_sensor_humi"), 240) { horizontalWidth = 10.0 }
            }
            );

            return trendGroup;
        }

        /// <summary>
        /// Builds the header and frame of one block. EPPlus GetAddress takes (fromRow, fromCol,
        /// toRow, toCol), so datum is a column. Row 4 holds the controller name merged across
        /// columns datum to datum + 10, rows 5 and 6 are merged in each column for its label, and
        /// the data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. It returns at once when
        /// ws is null.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int tableRight, tableBottom;
            string cellAddress = string.Empty;

            // Despite its name, tableBottom is a column index here: the block's last column, datum
            // + 10.
            tableBottom = datum + 10;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, tableBottom);
            ws.Cells[cellAddress].Merge = true;
            // Only the name cell passes true to SetExcelText; every label cell below passes false.
            SetExcelText(ws, cellAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // tableRight also counts columns. Each label below takes the next column and sets its
            // width: 10 for the first three columns and 15 for the sensor columns.
            tableRight = datum;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            ws.Column(tableRight).Width = 10;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_humi"));
            ws.Column(tableRight).Width = 10;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            ws.Column(tableRight).Width = 10;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number1_sensor_temp"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number1_sensor_humi"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number2_sensor_temp"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            // From this column on, every remaining sensor label uses excelCellColor8.
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number2_sensor_humi"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number3_sensor_temp"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number3_sensor_humi"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number4_sensor_temp"));
            ws.Column(tableRight).Width = 15;

            tableRight++;
            cellAddress = ExcelCellBase.GetAddress(5, tableRight, 6, tableRight);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("number4_sensor_humi"));
            ws.Column(tableRight).Width = 15;

            tableBottom = datum + 10;

            // Outline around the whole block, given by its four corner cells: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across columns datum to datum + 10.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, tableBottom),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom),
                ExcelBorderStyle.Thin);

            tableBottom = datum + 10;
            // Row 5 gets top and bottom lines across the block, even though each label cell spans
            // rows 5 and 6.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, tableBottom);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            tableBottom = datum;
            tableBottom += 10;
            // Row 6 gets a bottom line, separating the labels from the first data row, 7.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, tableBottom);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Adds right-hand lines to columns datum + 1 through datum + 10, from row 5 to the
            // last data row. tableBottom again counts columns, and each of the ten repeated steps
            // moves one column.
            tableBottom = datum;
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            tableBottom++;
            cellAddress = ExcelCellBase.GetAddress(5, tableBottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tableBottom);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, leaving the
            // last data row to the outline drawn above. For example, with a count of 3 the loop
            // runs for i = 0 and 1 and marks rows 7 and 8, and row 9 takes the outline's bottom
            // edge.
            tableBottom = datum + 10;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(6 + 1 + i, datum, 6 + 1 + i, tableBottom);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes one column of logged values per address, 230 at column datum through 240 at datum
        /// + 10, in the same order as the labels placed by ExcelBaseLayout. A null ws or null
        /// logValues writes nothing and throws nothing, so the public ExcelPrintData still returns
        /// true and advances datum.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int xCol;
            string cellAddress = string.Empty;

            xCol = datum;
            ExcelPrintLogValues(ws, logValues, 230, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 231, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 232, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 233, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 234, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 235, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 236, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 237, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 238, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 239, xCol, false);

            xCol++;
            ExcelPrintLogValues(ws, logValues, 240, xCol, false);
        }

        /// <summary>
        /// Fills items with the eleven trend labels, clearing it first, and returns 11, or -1 when
        /// items is null. Position i pairs with address 230 + i from GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("number1_sensor_temp"));
            items.Add(Res2Str("number1_sensor_humi"));
            items.Add(Res2Str("number2_sensor_temp"));
            items.Add(Res2Str("number2_sensor_humi"));
            items.Add(Res2Str("number3_sensor_temp"));
            items.Add(Res2Str("number3_sensor_humi"));
            items.Add(Res2Str("number4_sensor_temp"));
            items.Add(Res2Str("number4_sensor_humi"));

            return items.Count();
        }
        /// <summary>
        /// Maps a trend list position to its address: 0 to 10 give 230 to 240, so 3 gives 233,
        /// which matches the number1_sensor_temp label at position 3. Any other index, including a
        /// negative one, returns ushort.MaxValue as a no-address marker.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = ushort.MaxValue;

            if (index == 0) addr = 230;
            else if (index == 1) addr = 231;
            else if (index == 2) addr = 232;
            else if (index == 3) addr = 233;
            else if (index == 4) addr = 234;
            else if (index == 5) addr = 235;
            else if (index == 6) addr = 236;
            else if (index == 7) addr = 237;
            else if (index == 8) addr = 238;
            else if (index == 9) addr = 239;
            else if (index == 10) addr = 240;

            return addr;
        }

        /// <summary>
        /// Builds a change-log line for a written value: the item name, the changed text, then
        /// either the value with its unit or a named setting. The address selects the rule, and an
        /// address not listed, or a value with no matching branch, returns an empty string.
        /// Example: address 254 with itemName "Set", unit "℃" and value 24.5 gives "Set", the
        /// changed text, then " : 24.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string cmdString = string.Empty;

            switch(address)
            {
                // For these addresses the value is always shown as a number followed by its unit.
                case 254:
                case 255:
                case 262:
                case 263:
                case 269:
                case 270:
                case 289:
                case 298:
                case 299:
                case 300:
                case 301:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                    cmdString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 means unused, and any other value is shown with its unit:
                // 0 gives the unused text, and 5 gives 5 followed by the unit.
                case 257:
                case 259:
                case 260:
                case 261:
                case 272:
                case 273:
                case 274:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 286:
                case 287:
                    if(value == 0)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        cmdString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses -20.1 means unused. The test is exact double equality,
                // so only a value equal to that literal takes the unused text.
                case 284:
                case 285:
                    if (value == -20.1)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        cmdString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Address 237 maps values 1 to 7 to named modes. Value 0, or anything above 7,
                // leaves the result empty.
                case 237:
                    if (value == 1)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("summer"));
                    else if (value == 2)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season1"));
                    else if (value == 3)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season2"));
                    else if (value == 4)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("winter"));
                    else if (value == 5)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_humi"));
                    else if (value == 6)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("blackout"));
                    else if (value == 7)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fire"));
                    break;
                // Address 253 maps 0 to 4: 0 is auto, and 1 to 4 use the same names as 237's first
                // four values.
                case 253:
                    if (value == 0)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 1)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("summer"));
                    else if (value == 2)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season1"));
                    else if (value == 3)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season2"));
                    else if (value == 4)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("winter"));
                    break;
                // Address 297 selects sensor 1, sensor 2 or the average for values 0, 1 and 2.
                case 297:
                    if (value == 0)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("number1_sensor"));
                    else if (value == 1)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("number2_sensor"));
                    else if (value == 2)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
                    break;
                // These four alternate addresses select no fan for 0, or a fan named by number for
                // 1 to 4.
                case 316:
                case 318:
                case 320:
                case 322:
                    if (value == 0)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN1");
                    else if (value == 2)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN2");
                    else if (value == 3)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN3");
                    else if (value == 4)
                        cmdString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN4");
                    break;

            }

            // Empty when no rule matched the address or the value.
            return cmdString;
        }

        /// <summary>
        /// Two poll frames per cycle, matching the two indexes GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds one 8-byte read request for poll index 0 or 1: controller id, function code 0x03,
        /// a start address and a register count (each two bytes, high byte first), then a two-byte
        /// CRC over the first six bytes. Index 0 requests 100 registers from 200, and index 1
        /// requests 61 from 300. Any other index gives null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] result, polling_command = null; ;
            ushort command;

            if(index == 0)
            {
                polling_command = new byte[8];

                polling_command[0] = id;
                polling_command[1] = (byte)0x03;
                command = 200;
                // BitConverter returns host byte order, low byte first on a little-endian machine,
                // so result[1] is the high byte. 200 (0x00C8) is therefore written as 0x00, 0xC8.
                result = BitConverter.GetBytes(command);
                polling_command[2] = result[1];
                polling_command[3] = result[0];
                command = 100;
                result = BitConverter.GetBytes(command);
                polling_command[4] = result[1];
                polling_command[5] = result[0];
                // The CRC covers bytes 0 to 5, so it can only be computed after all six are set.
                // Its two bytes are placed with result[1] first, as with the fields above.
                command = CRC.GetCRC16(polling_command, 6);
                result = BitConverter.GetBytes(command);
                polling_command[6] = result[1];
                polling_command[7] = result[0];

                return polling_command;
            }
            else if( index == 1)
            {
                polling_command = new byte[8];

                polling_command[0] = id;
                polling_command[1] = (byte)0x03;
                // 300 is 0x012C, written as 0x01, 0x2C; the count 61 is 0x003D.
                command = 300;
                result = BitConverter.GetBytes(command);
                polling_command[2] = result[1];
                polling_command[3] = result[0];
                command = 61;
                result = BitConverter.GetBytes(command);
                polling_command[4] = result[1];
                polling_command[5] = result[0];
                command = CRC.GetCRC16(polling_command, 6);
                result = BitConverter.GetBytes(command);
                polling_command[6] = result[1];
                polling_command[7] = result[0];

                return polling_command;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller's buffer and returns true only once both
        /// have arrived. With nothing buffered, a 205-byte frame (3 + 2 × 100 + 2: the first poll's
        /// 100 registers with three leading and two trailing bytes) is stored from byte 0 without
        /// its last two bytes, and any other length clears the buffer. With data already buffered,
        /// a 127-byte frame (3 + 2 × 61 + 2) completes the set. Any other length clears the buffer,
        /// so the next reply is treated as a first frame again.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if(controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if(length == 127)
                {
                    // Skips the second frame's first three bytes, while the first frame's leading
                    // bytes stay at the start of the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // false means the second frame is still awaited or the sequence was reset.
            return false;
        }

        /// <summary>
        /// Eleven 50-unit columns take 550 of these 600 units; the full 600 is used only for the
        /// name line.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one controller's block on a print page. The name spans the page width at y 70, the
        /// labels sit at y 100, a row of measure texts at y 120, and the eleven value columns start
        /// at y 140, each 50 wide from leftOffset. The columns follow the same 230 to 240 order as
        /// the Excel sheet.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top_offset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top_offset, pageWidth, 30, mSFAlignmentCenter);
            top_offset += 30;

            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset+50, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 100, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number1_sensor_temp"), g, mNormalFont, leftOffset + 150, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number1_sensor_humi"), g, mNormalFont, leftOffset + 200, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number2_sensor_temp"), g, mNormalFont, leftOffset + 250, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number2_sensor_humi"), g, mNormalFont, leftOffset + 300, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number3_sensor_temp"), g, mNormalFont, leftOffset + 350, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number3_sensor_humi"), g, mNormalFont, leftOffset + 400, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number4_sensor_temp"), g, mNormalFont, leftOffset + 450, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("number4_sensor_humi"), g, mNormalFont, leftOffset + 500, top_offset, 50, 20, mSFAlignmentCenter);
            top_offset += 20;

            // The second header row repeats the measure text under each of the eleven columns.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 0, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top_offset, 50, 20, mSFAlignmentCenter);
            top_offset += 20;

            int data_start_offset = top_offset;

            // leftOffset is a value parameter, so stepping it by 50 per column affects only this
            // call. Every column gets the same top offset and PageNo.
            PrintLogDataItem(g, 230, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 237, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, top_offset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, top_offset, false, PageNo);
        }

        /// <summary>
        /// Creates this model's detail view and calls InitializeUI before returning it, so callers
        /// receive a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;

            detailView = new DV_BraraNiaV110(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds a list row whose first three label and value pairs use control_temper,
        /// control_humi and oa_temper. Their values show as dashes until UpdateUIForControllerItem
        /// fills them, and the fourth pair is left empty.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("control_temper"), "-℃", Res2Str("control_humi"), "-%", Res2Str("oa_temper"), "-℃", "", "", 3);
        }

        /// <summary>
        /// On a missed reply the row resets itself, and the controller is not consulted.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the row from a received packet. Addresses 230, 231 and 232 are read as signed
        /// 16-bit values, scaled by 0.1 and shown with one decimal, so -35 shows as -3.5℃ and 455
        /// as 45.5%. Running and warning come from the controller's flags, not from the packet, and
        /// IsConnected is set because a packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            // F1 always shows one decimal, so 250 shows as 25.0℃.
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Delegates to the shared floor-plan process with nothing specific to this model.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets bit 1 of address 252 when bRun is true and clears it otherwise; this is the bit
        /// CheckControllerIsRunning tests. "Run" and "Stop" are passed as the texts for the two
        /// states, together with the run_handling label.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 252, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC clock to the controller as one packet from GetFC16Packet, addressed to 200,
        /// with six values: hour, minute, second, day, month and two-digit year. The year is sent
        /// as Year - 2000, so a year 20nn goes out as nn. Nothing is sent when GetFC16Packet
        /// returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            byte[] cmdPacket = null;

            // Read once, so all six values come from the same moment.
            DateTime current_time = DateTime.Now;

            cmdPacket = GetFC16Packet(controller.ID, 200,
                new int[] {
                        current_time.Hour,
                        current_time.Minute, current_time.Second, current_time.Day,
                        current_time.Month, current_time.Year - 2000
                }
            );

            if (cmdPacket == null)
                return;

            // Handed to XProtocolManager together with the packet's full length.
            XProtocolManager.Instance().SetCommandForController(controller, cmdPacket, cmdPacket.Length);
        }
    }
}
