/*
 * Protocol handler for a device whose readings are labelled as line and phase voltages, currents,
 * power and energy. It is shared as one lazily created instance, polls with a single request and
 * accepts only 41-byte replies. TrendDataLogging folds each scaled reading into twelve
 * min/max/sum/count slots held on the Controller. SummaryTrendData later turns those slots into
 * rounded trend items keyed by address and resets the window, so for each logging window the two
 * run in that order. The same twelve addresses, in one fixed order, drive the trend label list,
 * the index-to-address map, the Excel template and daily sheet, and the printed daily page.
 * UpdateUIForControllerItem decodes raw reply bytes directly for the live tile, while the running,
 * warning, control and clock hooks return fixed results or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Windows.Controls;
using XProtocol.DetailView;
using XControls;
using Common;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The class holds no per-controller fields of its own; accumulated readings live on the
    /// Controller passed to each call, so the one instance serves every controller of this type.
    /// </summary>
    public class PT_KDYAV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference in the unlocked check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_KDYAV100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each constructing one.
        /// </summary>
        public static PT_KDYAV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_KDYAV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Returns an empty string whatever the item, address or value; no control text is built
        /// for this device.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = String.Empty;
            return strRet;
        }

        /// <summary>
        /// Clears items and then returns its count, so a non-null dictionary always yields 0
        /// warnings; a null dictionary yields -1 without touching anything.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            return items.Count();
        }

        /// <summary>
        /// Reports running for any data, including an empty or null array, since data is never
        /// read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Reports no warning for any data; the tile's warning flag instead comes from the
        /// MadeWarning entry in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return false;
        }

        /// <summary>
        /// Folds one poll into slots 0 to 11 of controller.loggingDataForStatus, so that list needs
        /// at least 12 entries and recent_data at least 16. Slots 0-2 take recent_data[0..2] × 0.1
        /// and slot 3 their mean; slots 4-6 take recent_data[3..5] × 0.01 and slot 7 their mean;
        /// slots 8-9 take recent_data[6..7] × 0.01; slot 10 takes a 32-bit value from
        /// byte_recent_data; slot 11 takes recent_data[15] × 0.1.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {          
            // avg is reused by both three-reading groups: it is summed over three scaled readings,
            // divided by 3.0, then restarted by plain assignment at the next group's first
            // reading.
            double new_value = 0.0;
            double avg = 0;

            // Example: raw readings 3800, 3810 and 3790 become 380.0, 381.0 and 379.0; their sum
            // 1140.0 divided by 3 puts 380.0 into slot 3.
            new_value = controller.recent_data[0]*0.1;
            avg = new_value;
            // A count of 0 marks an empty window. Seeding max, min and sum from the first sample
            // means nothing the slot held before enters the new window's extremes or total.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = new_value;
                controller.loggingDataForStatus[0].min = new_value;
                controller.loggingDataForStatus[0].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = new_value;
                if (new_value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = new_value;
                controller.loggingDataForStatus[0].sum += new_value;
            }
            // Raised for every sample, including the seeding one, so sum divided by count in
            // SummaryTrendData is the plain mean of the window.
            controller.loggingDataForStatus[0].count++;

            new_value = controller.recent_data[1]*0.1;
            avg += new_value;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = new_value;
                controller.loggingDataForStatus[1].min = new_value;
                controller.loggingDataForStatus[1].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = new_value;
                if (new_value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = new_value;
                controller.loggingDataForStatus[1].sum += new_value;
            }
            controller.loggingDataForStatus[1].count++;

            new_value = controller.recent_data[2]*0.1;
            avg += new_value;

            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = new_value;
                controller.loggingDataForStatus[2].min = new_value;
                controller.loggingDataForStatus[2].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = new_value;
                if (new_value < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = new_value;
                controller.loggingDataForStatus[2].sum += new_value;
            }
            controller.loggingDataForStatus[2].count++;
            // Slot 3 stores the mean of this poll's three readings, so its max and min are the
            // extremes of per-poll averages, not of the individual voltages.
            avg = avg / 3.0;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = avg;
                controller.loggingDataForStatus[3].min = avg;
                controller.loggingDataForStatus[3].sum = avg;
            }
            else
            {
                if (avg > controller.loggingDataForStatus[3].max)
                    controller.loggingDataForStatus[3].max = avg;
                if (avg < controller.loggingDataForStatus[3].min)
                    controller.loggingDataForStatus[3].min = avg;
                controller.loggingDataForStatus[3].sum += avg;
            }
            controller.loggingDataForStatus[3].count++;

            // avg restarts here with the first scaled reading of the second group, dropping the
            // voltage mean already stored in slot 3.
            new_value = controller.recent_data[3]*0.01;
            avg = new_value;
            if (controller.loggingDataForStatus[4].count == 0)
            {
                controller.loggingDataForStatus[4].max = new_value;
                controller.loggingDataForStatus[4].min = new_value;
                controller.loggingDataForStatus[4].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[4].max)
                    controller.loggingDataForStatus[4].max = new_value;
                if (new_value < controller.loggingDataForStatus[4].min)
                    controller.loggingDataForStatus[4].min = new_value;
                controller.loggingDataForStatus[4].sum += new_value;
            }
            controller.loggingDataForStatus[4].count++;

            new_value = controller.recent_data[4]*0.01;
            avg += new_value;

            if (controller.loggingDataForStatus[5].count == 0)
            {
                controller.loggingDataForStatus[5].max = new_value;
                controller.loggingDataForStatus[5].min = new_value;
                controller.loggingDataForStatus[5].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[5].max)
                    controller.loggingDataForStatus[5].max = new_value;
                if (new_value < controller.loggingDataForStatus[5].min)
                    controller.loggingDataForStatus[5].min = new_value;
                controller.loggingDataForStatus[5].sum += new_value;
            }
            controller.loggingDataForStatus[5].count++;

            new_value = controller.recent_data[5]*0.01;
            avg += new_value;

            if (controller.loggingDataForStatus[6].count == 0)
            {
                controller.loggingDataForStatus[6].max = new_value;
                controller.loggingDataForStatus[6].min = new_value;
                controller.loggingDataForStatus[6].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[6].max)
                    controller.loggingDataForStatus[6].max = new_value;
                if (new_value < controller.loggingDataForStatus[6].min)
                    controller.loggingDataForStatus[6].min = new_value;
                controller.loggingDataForStatus[6].sum += new_value;
            }
            controller.loggingDataForStatus[6].count++;

            // Same three-way mean for recent_data[3..5], stored in slot 7 with the same
            // seed-or-update rule.
            avg = avg / 3.0;
            if (controller.loggingDataForStatus[7].count == 0)
            {
                controller.loggingDataForStatus[7].max = avg;
                controller.loggingDataForStatus[7].min = avg;
                controller.loggingDataForStatus[7].sum = avg;
            }
            else
            {
                if (avg > controller.loggingDataForStatus[7].max)
                    controller.loggingDataForStatus[7].max = avg;
                if (avg < controller.loggingDataForStatus[7].min)
                    controller.loggingDataForStatus[7].min = avg;
                controller.loggingDataForStatus[7].sum += avg;
            }
            controller.loggingDataForStatus[7].count++;

            // This register and the next are scaled by 0.01 as the currents are, so a raw 95
            // becomes 0.95.
            new_value = controller.recent_data[6]*0.01;
            if (controller.loggingDataForStatus[8].count == 0)
            {
                controller.loggingDataForStatus[8].max = new_value;
                controller.loggingDataForStatus[8].min = new_value;
                controller.loggingDataForStatus[8].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[8].max)
                    controller.loggingDataForStatus[8].max = new_value;
                if (new_value < controller.loggingDataForStatus[8].min)
                    controller.loggingDataForStatus[8].min = new_value;
                controller.loggingDataForStatus[8].sum += new_value;
            }
            controller.loggingDataForStatus[8].count++;

            new_value = controller.recent_data[7]*0.01;
            if (controller.loggingDataForStatus[9].count == 0)
            {
                controller.loggingDataForStatus[9].max = new_value;
                controller.loggingDataForStatus[9].min = new_value;
                controller.loggingDataForStatus[9].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[9].max)
                    controller.loggingDataForStatus[9].max = new_value;
                if (new_value < controller.loggingDataForStatus[9].min)
                    controller.loggingDataForStatus[9].min = new_value;
                controller.loggingDataForStatus[9].sum += new_value;
            }
            controller.loggingDataForStatus[9].count++;

            // The bytes are taken from 26 down to 23 before BitConverter.ToInt32, so on a
            // little-endian host byte 23 is the most significant; bytes 00 00 01 F4 at 23..26 give
            // 500, which the next line scales to 5.0.
            new_value = BitConverter.ToInt32(new byte[] { controller.byte_recent_data[26], controller.byte_recent_data[25], controller.byte_recent_data[24], controller.byte_recent_data[23] }, 0);
            // The signed int was widened to double on assignment, so the scaling is done in
            // floating point.
            new_value *= 0.01;
            if (controller.loggingDataForStatus[10].count == 0)
            {
                controller.loggingDataForStatus[10].max = new_value;
                controller.loggingDataForStatus[10].min = new_value;
                controller.loggingDataForStatus[10].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[10].max)
                    controller.loggingDataForStatus[10].max = new_value;
                if (new_value < controller.loggingDataForStatus[10].min)
                    controller.loggingDataForStatus[10].min = new_value;
                controller.loggingDataForStatus[10].sum += new_value;
            }
            controller.loggingDataForStatus[10].count++;

            // recent_data[15] goes to slot 11; entries 8 to 14 of recent_data are not logged here.
            new_value = controller.recent_data[15] * 0.1;
            if (controller.loggingDataForStatus[11].count == 0)
            {
                controller.loggingDataForStatus[11].max = new_value;
                controller.loggingDataForStatus[11].min = new_value;
                controller.loggingDataForStatus[11].sum = new_value;
            }
            else
            {
                if (new_value > controller.loggingDataForStatus[11].max)
                    controller.loggingDataForStatus[11].max = new_value;
                if (new_value < controller.loggingDataForStatus[11].min)
                    controller.loggingDataForStatus[11].min = new_value;
                controller.loggingDataForStatus[11].sum += new_value;
            }
            controller.loggingDataForStatus[11].count++;
        }

        /// <summary>
        /// Builds one TrendLogItems for the elapsed window from the twelve slots, then resets the
        /// window. Each slot with count &gt; 0 adds an item under its address carrying rounded max,
        /// mean (sum / count) and min. Empty slots add nothing, so a window with no samples returns
        /// a TrendLogItems with no items added.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            TrendLogItems trendItems = new TrendLogItems(controller);

            // These start at 0, but each block overwrites every value it passes on, so nothing
            // carries over from one slot's block to the next.
            max = 0;
            min = 0;
            avg = 0;

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The (double) cast keeps the division in floating point whatever the field types;
                // sum 1140.0 over count 3 gives 380.0.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Arguments go in max, avg, min order after the address; the last two are the same
                // 0 and false for every item in this method.
                trendItems.AddTrendItem(0, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(1, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                trendItems.AddTrendItem(2, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                // Slot 3, the line-voltage mean, is reported under address 11114.
                // GetTrendDataItemAddress returns that key for index 3, and the Excel and print
                // paths look it up too, so all of them change together.
                trendItems.AddTrendItem(11114, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                // Currents are rounded to three decimals although they were scaled by 0.01 when
                // logged; the extra digits only carry averaging results.
                max = Math.Round(max, 3);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 3);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 3);

                // From here slots and addresses diverge: slots 4-6 go to addresses 3-5, slot 7 to
                // 11206 and slots 8-9 to 6-7.
                trendItems.AddTrendItem(3, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 3);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 3);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 3);

                trendItems.AddTrendItem(4, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 3);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 3);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 3);

                trendItems.AddTrendItem(5, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                // The current mean is rounded to one decimal, whereas the three single currents
                // above keep three decimals.
                trendItems.AddTrendItem(11206, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                // Slots 8 and 9 keep two decimals, in step with their 0.01 scaling.
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 2);

                trendItems.AddTrendItem(6, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 2);

                trendItems.AddTrendItem(7, max, avg, min, 0, false);
            }

            // Only slot 10's max is read, and it is passed as max, average and min alike; the min
            // and sum gathered for this slot are not used here.
            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);

                trendItems.AddTrendItem(10, max, max, max, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 2);
                // Slot 11 reports under address 15, the same number as its recent_data source
                // index.
                trendItems.AddTrendItem(15, max, avg, min, 0, false);
            }

            // This runs only after all twelve slots have been read, so the whole window is
            // summarized before the buffer is reset. The window start then moves to the current
            // time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Draws one controller's 12-column daily block starting at column datum. It advances datum
        /// by 13 only when both steps finish, so the next block starts after one blank column. Any
        /// exception is swallowed and returned as false, and datum then keeps its old value.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The layout goes first to set the title, headings and borders; the data pass then
                // only writes values from row 8 downward.
                ExcelBaseLayoutForKDYADaily(worksheet, datum, controller.Name);
                ExcelPrintDataForKDYADaily(worksheet, datum, log);
                // 13 = the block's 12 columns plus one spacer column; datum 2 moves to 15.
                datum = datum + 13;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pairs each trend label with its address in the order used by GetTrendDataItems and
        /// GetTrendDataItemAddress, so entry i here matches index i there.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trenditems = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                            new ExcelDraw.ExcelTrenditems[] 
                                                                {
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("line_voltage"), " V12"), 0),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("line_voltage"), "V23"), 1),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("line_voltage"), "V31"), 2),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("line_voltage"), Res2Str("avg")), 11114),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} A1", Res2Str("current")), 3),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} A2", Res2Str("current")), 4),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} A3", Res2Str("current")), 5),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("current"), Res2Str("avg")), 11206),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("electric_power"), " V12"), 6),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("power_factor"), "V23"), 7),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}(kw)", Res2Str("runtime"), Res2Str("electrical_energy")), 10),
                                                                    new ExcelDraw.ExcelTrenditems(string.Format("{0} {1}", Res2Str("phase_voltage_v1"), "V1"), 15)
                                                                }
                                                            );
            return trenditems;
        }

        /// <summary>
        /// Builds the fixed frame of one controller's daily block in columns datum to datum + 11.
        /// It puts the controller name merged across row 4, twelve headings each merged over rows
        /// 5-6, the column widths, an outer border and inner lines. The headings are fixed literal
        /// text rather than Res2Str labels. A null worksheet returns without drawing.
        /// </summary>
        private void ExcelBaseLayoutForKDYADaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int col;
            int row;
            string str;

            // The block spans 12 columns, so the last column is datum + 11; datum 2 covers columns
            // 2 to 13.
            col = datum + 11;
            // EPPlus GetAddress takes from-row, from-column, to-row and to-column, so this range
            // is row 4 only, merged across the block for the controller name.
            str = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", true, ref excelFontColor, ref excelCellColor,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            // First heading: rows 5 and 6 merged in the single column datum.
            str = ExcelCellBase.GetAddress(5, datum, 6, col);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "선간전압 V12");

            // Each heading repeats one pattern: move col right by one, then pass col as both start
            // and end column, so only rows 5-6 are merged and no columns.
            int r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "선간전압 V23");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "선간전압 V31");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "선간전압 평균");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류 A1");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류 A2");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류 A3");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류 평균");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전력");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "역률");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "적산전력량(kw)");

            r = 5;
            col = col + 1;
            row = col;
            str = ExcelCellBase.GetAddress(r, col, 6, row);
            ws.Cells[str].Merge = true;
            SetExcelText(ws, str, 11, "", false, ref excelFontColor, ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "상전압 V1");

            // Widths are set left to right for the twelve columns, with col advanced inside each
            // Column call.
            col = datum;

            ws.Column(col).Width = 12;
            ws.Column(col = col + 1).Width = 12;
            ws.Column(col = col + 1).Width = 12;
            ws.Column(col = col + 1).Width = 15;
            ws.Column(col = col + 1).Width = 15;
            ws.Column(col = col + 1).Width = 10;
            ws.Column(col = col + 1).Width = 10;
            ws.Column(col = col + 1).Width = 14;
            ws.Column(col = col + 1).Width = 10;
            ws.Column(col = col + 1).Width = 14;
            ws.Column(col = col + 1).Width = 14;
            ws.Column(col = col + 1).Width = 10;

            col = datum + 11;
            // The outer border runs from row 5 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across all 12 columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(5, datum), ExcelCellBase.GetAddress(5, col), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);


            //윗줄 테두리(제목부분)
            col = datum + 11;
            // Row 5 gets top and bottom lines across the block and row 6 a bottom line below,
            // framing the merged heading band.
            str = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;

            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col = col + 11;
            str = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //좌하우 테두리(날짜열 제목 부분)
            col = datum + 1;
            // Left and right lines on columns datum+1, +3, +5, +7, +9 and +11 also form the edges
            // of their neighbours. As a result every one of the 12 columns is separated from row 5
            // down to the block's last row without styling each column.
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = col + 2;
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = col + 2;
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = col + 2;
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = col + 2;
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = col + 2;
            str = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = datum + 11;
            // The loop runs one fewer time than the record count, putting dotted separators on
            // rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                str = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// Writes each record's avg into the block, one column per address in heading order (0, 1,
        /// 2, 11114, 3, 4, 5, 11206, 6, 7, 10, 15) and record i at row i + 8. Records whose bSet is
        /// false, and addresses that are missing or mapped to null, leave their cells untouched.
        /// Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForKDYADaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row_offset = 0;
            string str1 = string.Empty;

            // row_offset holds the column for the current address and is passed as GetAddress's
            // column argument; it starts at datum.
            row_offset = datum;

            // The first record lands on row 8, just below the two heading rows.
            if (logValues.ContainsKey(0))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(0, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // datum is used directly here because row_offset still equals
                                // datum for the first address.
                                str1 = ExcelCellBase.GetAddress(i + 8, datum);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Advanced before the key test, so a missing address leaves a blank column instead of
            // shifting later addresses left under the wrong heading.
            row_offset++;
            if (logValues.ContainsKey(1))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(1, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(2))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(2, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            // 11114 is the line-voltage mean that SummaryTrendData builds from slot 3; it sits in
            // the fourth column to match its heading.
            if (logValues.ContainsKey(11114))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(11114, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(3))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(3, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(4))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(4, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(5))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(5, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            // 11206 is the current mean from slot 7, in the eighth column.
            if (logValues.ContainsKey(11206))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(11206, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(6))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(6, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            if (logValues.ContainsKey(7))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(7, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            // Address 10 fills the eleventh column, datum + 10.
            if (logValues.ContainsKey(10))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(10, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            row_offset++;
            // Address 15 fills the last column, datum + 11.
            if (logValues.ContainsKey(15))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(15, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                str1 = ExcelCellBase.GetAddress(i + 8, row_offset);
                                SetExcelText(ws, str1, 9, "", false, ref excelFontColor, ref excelCellColor2,
                                                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }                                                                                                                        
        }

        /// <summary>
        /// Fills items with the twelve labels in trend order and returns 12; a null list returns
        /// -1. Label i pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(string.Format("{0} {1}", Res2Str("line_voltage"), " V12"));
            items.Add(string.Format("{0} {1}", Res2Str("line_voltage"), "V23"));
            items.Add(string.Format("{0} {1}", Res2Str("line_voltage"), "V31"));
            items.Add(string.Format("{0} {1}", Res2Str("line_voltage"), Res2Str("avg")));
            items.Add(string.Format("{0} A1", Res2Str("current")));
            items.Add(string.Format("{0} A2", Res2Str("current")));
            items.Add(string.Format("{0} A3", Res2Str("current")));
            items.Add(string.Format("{0} {1}", Res2Str("current"), Res2Str("avg")));
            items.Add(string.Format("{0} {1}", Res2Str("electric_power"), " V12"));
            items.Add(string.Format("{0} {1}", Res2Str("power_factor"), "V23"));
            items.Add(string.Format("{0} {1}(kw)", Res2Str("runtime"), Res2Str("electrical_energy")));
            items.Add(string.Format("{0} {1}", Res2Str("phase_voltage_v1"), "V1"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its log address: 0-2 to 0-2, 3 to 11114, 4-6 to 3-5, 7 to
        /// 11206, 8-9 to 6-7, 10 to 10 and 11 to 15. Any other index, such as 12 or -1, falls
        /// through the switch and returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xffff;

            switch (index)
            {
                case 0:
                    addr = 0;
                    break;
                case 1:
                    addr = 1;
                    break;
                case 2:
                    addr = 2;
                    break;
                case 3:
                    addr = 11114;
                    break;
                case 4:
                    addr = 3;
                    break;
                case 5:
                    addr = 4;
                    break;
                case 6:
                    addr = 5;
                    break;
                case 7:
                    addr = 11206;
                    break;
                case 8:
                    addr = 6;
                    break;
                case 9:
                    addr = 7;
                    break;
                case 10:
                    addr = 10;
                    break;
                case 11:
                    addr = 15;
                    break;
            }

            return addr;
        }

        /// <summary>
        /// Returns 1, so a polling cycle needs only the request for index 0.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 1;
        }

        /// <summary>
        /// index is ignored, so every index gets the same request, built by the base class's
        /// MakePollingData from the device id with the fixed arguments 0x04, 0x00 and 18.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return MakePollingData(id, (byte)0x04, 0x00, 18);
        }

        /// <summary>
        /// Only the reply length is checked: exactly 41 bytes passes and anything else fails, while
        /// packet contents are not examined. UpdateUIForControllerItem reads up to packet[34],
        /// which a 41-byte reply covers.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (length == 41)
                return true;

            return false;
        }

        /// <summary>
        /// Twelve 90-pixel columns: 12 × 90 = 1080, the width PrintLogData gives the
        /// controller-name band.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 1080;
        }

        /// <summary>
        /// Prints one page of the daily log. It draws the controller name in a 30-pixel band at y
        /// 70 and a 40-pixel heading row at y 100. From y 140 it prints one 90-pixel column of
        /// values per address, in the same address order as the Excel block.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yoffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yoffset, width, 30, mSFAlignmentCenter);
            yoffset += 30;
            // Each heading sits 90 pixels right of the previous one, so the twelfth starts at
            // leftOffset + 990 and ends at + 1080.
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("line_voltage"), " V12"), g, mNormalFont, leftOffset, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("line_voltage"), "V23"), g, mNormalFont, leftOffset + 90, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("line_voltage"), "V31"), g, mNormalFont, leftOffset + 180, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("line_voltage"), Res2Str("avg")), g, mNormalFont, leftOffset + 270, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} A1", Res2Str("current")), g, mNormalFont, leftOffset + 360, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} A2", Res2Str("current")), g, mNormalFont, leftOffset + 450, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} A3", Res2Str("current")), g, mNormalFont, leftOffset + 540, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("current"), Res2Str("avg")), g, mNormalFont, leftOffset + 630, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("electric_power"), " V12"), g, mNormalFont, leftOffset + 720, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("power_factor"), "V23"), g, mNormalFont, leftOffset + 810, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}(kw)", Res2Str("runtime"), Res2Str("electrical_energy")), g, mNormalFont, leftOffset + 900, yoffset, 90, 40, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} {1}", Res2Str("phase_voltage_v1"), "V1"), g, mNormalFont, leftOffset + 990, yoffset, 90, 40, mSFAlignmentCenter);
            
            // Moves below the 40-pixel heading row so values start at y 140.
            yoffset += 40;

            // Each column's leftOffset matches the heading drawn above it at the same 90-pixel
            // step.
            PrintLogDataItem(g, logValues, leftOffset, yoffset, 0, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 90, yoffset, 1, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 180, yoffset, 2, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 270, yoffset, 11114, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 360, yoffset, 3, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 450, yoffset, 4, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 540, yoffset, 5, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 630, yoffset, 11206, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 720, yoffset, 6, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 810, yoffset, 7, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 900, yoffset, 10, PageNo);
            PrintLogDataItem(g, logValues, leftOffset + 990, yoffset, 15, PageNo);            
        }

        /// <summary>
        /// Draws one address's 20-pixel rows for a page. Normal pages take
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE records; the page numbered DAILY_REPORT_PAGE_COUNT
        /// takes DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE.
        /// </summary>
        private void PrintLogDataItem(System.Drawing.Graphics g, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int y_offset, ushort addr, int PageNo)
        {
            int recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page numbers are turned into a zero-based index, with 0 treated like 1. With 24
            // records per page, PageNo 2 becomes 1 and reads records 24 to 47, while PageNo 0 and
            // 1 both read from record 0.
            if (PageNo != 0)
                PageNo--;

            if (logValues.ContainsKey(addr))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(addr, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            // The start offset always uses the normal per-page count, even on the
                            // final page, so the final page continues right after the last full
                            // page.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 90, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets an empty box so the column's grid
                                // stays continuous, and y advances by 20 in both branches.
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 90, 20);
                            }
                            y_offset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for this address, empty boxes are drawn for every row of the page.
                // If the key is present but its array is null, nothing is drawn at all.
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, 20);
                    y_offset += 20;
                }
            }
        }

        /// <summary>
        /// Creates the DV_KDYA detail view for the controller and initializes its UI before handing
        /// it back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DetailView.DV_KDYA(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Live tile with five values shown and the sixth hidden. Its labels and units follow the
        /// order in which UpdateUIForControllerItem fills Value1Current to Value5Current: phase
        /// voltage, line-voltage mean, current mean, power and energy.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.ControllerItem item = new ControllerItemSizeUp(controller.ConverterID, controller.ID, controller.Name,
                                                                         Res2Str("phase_voltage_v1"), "V", Res2Str("line_voltage"), "V", Res2Str("current"), "A",
                                                                         Res2Str("electric_power"), "W", 5,
                                                                         Res2Str("electrical_energy"), "Wh", "", "", false, false, false)
            { IsShowValue1 = true, IsShowValue2 = true, IsShowValue3 = true, IsShowValue4 = true, IsShowValue5 = true, IsShowValue6 = false };
            
            return item;
        }

        /// <summary>
        /// Resets the tile's values after a missed reply; a tile of any other type is left as it
        /// is.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            ControllerItemSizeUp bfuItem = item as ControllerItemSizeUp;
            if (bfuItem != null)
                (bfuItem).InitDataForNoReply();
        }

        /// <summary>
        /// Decodes the tile values straight from packet bytes, not from recent_data, and returns
        /// without change for a tile of another type. Every value is big-endian, so each pair is
        /// reversed into buf before BitConverter on a little-endian host. For example, packet[3] =
        /// 0x0E and packet[4] = 0xD8 give 0x0ED8 = 3800, shown as part of a 380.0V mean.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            ControllerItemSizeUp newItem = item as ControllerItemSizeUp;
            if (newItem == null) return;
            // Four bytes so one buffer serves the 16-bit reads, which use only its first two
            // bytes, and the 32-bit energy read.
            byte[] buf = new byte[4];
            short sv;

            // Phase voltage comes from bytes 33-34, scaled by 0.1 and shown with one decimal; raw
            // 2200 shows 220.0V.
            short phase_v = 0;
            buf[0] = packet[34];
            buf[1] = packet[33];
            phase_v = BitConverter.ToInt16(buf, 0);
            (newItem).Value1Current = string.Format("{0:F1}V", phase_v* 0.1);

            //V
            buf[0] = packet[4];
            // The three line voltages from bytes 3-8 are averaged for display only; 380.0, 381.0
            // and 379.0 show as 380.0V.
            buf[1] = packet[3];
            sv = BitConverter.ToInt16(buf, 0);
            double v_12 = sv*0.1;

            buf[0] = packet[6];
            buf[1] = packet[5];
            sv = BitConverter.ToInt16(buf, 0);
            double v_23 = sv*0.1;

            buf[0] = packet[8];
            buf[1] = packet[7];
            sv = BitConverter.ToInt16(buf, 0);
            double v_31 = sv*0.1;

            (newItem).Value2Current = string.Format("{0:F1}V", (v_12+v_23+v_31)/3.0);

            //A
            buf[0] = packet[10];
            buf[1] = packet[9];
            sv = BitConverter.ToInt16(buf, 0);
            // Currents are in hundredths of an amp on the wire, so a raw 1250 is shown as 12.50A.
            // The trend log scales the same registers by 0.01 too.
            var a_1 = sv*0.01;

            buf[0] = packet[12];
            buf[1] = packet[11];
            sv = BitConverter.ToInt16(buf, 0);
            var a_2 = sv*0.01;

            buf[0] = packet[14];
            buf[1] = packet[13];
            sv = BitConverter.ToInt16(buf, 0);
            var a_3 = sv*0.01;

            (newItem).Value3Current = string.Format("{0:F2}A", (a_1+a_2+a_3)/3.0);

            // Power is read from bytes 15-16 as a signed 16-bit value, multiplied by 10 and shown
            // without decimals; raw 120 shows 1200W.
            buf[0] = packet[16];
            buf[1] = packet[15];
            sv = BitConverter.ToInt16(buf, 0);
            (newItem).Value4Current = string.Format("{0}W", sv*10);

            // Energy is read from bytes 23-26 with byte 23 most significant, multiplied by 10 in
            // integer arithmetic; raw 500 shows 5000Wh.
            buf[0] = packet[26];
            buf[1] = packet[25];
            buf[2] = packet[24];
            buf[3] = packet[23];
            Int32 lv = BitConverter.ToInt32(buf, 0);
            (newItem).Value5Current = string.Format("{0}Wh", lv*10);

            (newItem).IsRunning = true;
            // A decoded reply marks the tile running and connected. The warning flag follows the
            // controller's MadeWarning entry: true when its byte value is above 0, and false when
            // the entry is absent.
            if (controller.tempVariableList.ContainsKey("MadeWarning"))
                (newItem).IsWarning = ((byte)controller.tempVariableList["MadeWarning"]) > 0;
            else
                (newItem).IsWarning = false;
            (newItem).IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are handed entirely to the FPP_KDYA100 singleton with the same
        /// controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_KDYA100.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Does nothing for either value of bRun.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {

        }

        /// <summary>
        /// Does nothing; no clock value is sent or set.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
