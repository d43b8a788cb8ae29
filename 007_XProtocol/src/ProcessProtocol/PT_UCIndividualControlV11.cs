/*
 * Interprets one controller type's data and turns it into status flags, list and floor-plan
 * display, trend logs, Excel daily sheets and printed pages. Raw packet bytes drive the running
 * and warning checks and the list-item values. The controller's recent_data words feed
 * TrendDataLogging, which keeps min, max, sum and count per trend slot until SummaryTrendData
 * turns them into TrendLogItems and clears the buffer, so the two are meant to be called in that
 * order. The three trend slots use addresses 276, 277 and 280 in that order in the export
 * template, the Excel sheet, the printed page and the trend item list. GetControllingString
 * formats change messages for setting addresses, and Instance hands out one shared object.
 */
using Common;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Holds no per-controller state of its own; every method works only on the Controller, packet
	/// or output object it is given, so the one shared instance serves all controllers of this
	/// type.
	/// </summary>
	public class PT_UCIndividualControlV11 : BaseProcessProtocolData, IProcessProtocolData
    {
		#region Singleton instance

		//Singleton instance.
		private static volatile PT_UCIndividualControlV11 _instance = null;
		/// <summary>
		/// Lock object guarding creation of _instance; because _instance is volatile, a thread that
		/// skips the lock still sees a fully published object.
		/// </summary>
		private static object syncRoot = new object();

		//Get same instance.
		public static PT_UCIndividualControlV11 Instance()
		{
			// Fast path: once the instance exists, callers return it without taking the lock.
			if (null == _instance)
			{
				lock (syncRoot)
				{
					// Checked again under the lock because another thread may have created the
					// instance between the first check and acquiring the lock; without it two
					// instances could be built.
					if (null == _instance)
						_instance = new PT_UCIndividualControlV11();
				}
			}
			return _instance;
		}
		#endregion
        /// <summary>
        /// Builds the trace text for a changed setting as the item name, Res2Str("changed"), a
        /// colon and the shown value. Addresses are grouped by how their value is shown: a plain
        /// number with unit, a number with a marker value meaning unused, or an enumerated choice
        /// mapped to a resource text. An address not listed, or an enumerated value outside its
        /// list, leaves the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strTraceMsg = string.Empty;
            switch (address)
            {
                // Plain numeric settings print the value and unit as received. For example,
                // itemName "Zone", value 45 and unit "℃" give "Zone", the changed text, then " :
                // 45℃".
                case 200:   //Zone 1 Setting
                case 201:   //Zone 2 Setting
                case 202:   //Zone 3 Setting
                case 203:   //Zone 1 START temperature
                case 204:   //Zone 2 START temperature
                case 205:   //Zone 3 START temperature
                case 212:   //Outdoor temper setting
                case 213:   //Compensate by outdoor temper setting
                case 227:   //1 Discharge temper setting
                case 228:   //1 Hot water #1 temper setting
                case 229:   //1 Hot water #2 temper setting
                case 230:   //1 Hot water #3 temper setting
                case 238:   //Schedule on condition(10 shot)
                case 239:   //Schedule off condition(10 shot)
                case 240:   //2 Discharge temper setting
                case 241:   //2 Hot water #1 temper setting
                case 244:   //2 Hot water #2 temper setting
                case 245:   //2 Hot water #3 temper setting
                case 246:   //Schedule on condition(20 shot)
                case 247:   //Schedule off condition(20 shot)
                case 257:   //1 Heating start offset
                case 258:   //2 Heating start offset
                case 259:   //Cooling start offset
                case 260:   //Hotwater start offset
                case 261:   //Hi-efficiency economic controlling temperature
                case 290:   //Dryness setting
                case 291:   //Dryness hysteresis on
                    strTraceMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:   //Zone 1 HEATING start temperature
                case 207:   //Zone 1 COOLING start temperature
                case 208:   //Zone 2 HEATING start temperature
                case 209:   //Zone 2 COOLING start temperature
                case 217:   //1 Discharge temper(Heating) setting
                case 218:   //1 Hot water #1 temper(Heating) setting
                case 219:   //1 Hot water #2 temper(Heating) setting
                case 220:   //1 Hot water #3 temper(Heating) setting
                case 221:   //1 Discharge temper(Cooling) setting
                case 222:   //1 Hot water #1 temper(Cooling) setting
                case 223:   //1 Hot water #2 temper(Cooling) setting
                case 224:   //1 Hot water #3 temper(Cooling) setting
                case 225:   //1 Hotwater on temper setting(Heating)
                case 226:   //1 Hotwater on temper setting(Cooling)
                case 231:   //APP Floor setting temperature
                case 253:   //2 Hotwater on temper setting(Heating)
                case 254:   //2 Hotwater on temper setting(Cooling)
                    // Zero is shown as the unused text instead of 0 with a unit, so these
                    // addresses never print 0 as a temperature.
                    if (value ==  0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 232:   //Daily - H Schedule start time
                case 233:   //Daily - H Schedule end time
                case 234:   //Daily - H Schedule start time
                case 235:   //Daily - H Schedule end time
                    // For the schedule times the unused marker is -100 rather than 0, so 0 stays a
                    // valid time and prints with its unit.
                    if (value == -100)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 210:   //Holidat setting
                    // Zero prints the literal text LP; any other value prints with its unit.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 211:   //Fan Mode setting
                    // Only 0, 1 and 2 map to a text; any other value leaves strTraceMsg empty.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("switching"));
                    break;

                case 215:   //Operating number No setting
                    // Values 0 to 3 each select one operating text; anything else yields an empty
                    // string.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous_control"));
                    else if (value == 1)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
                    else if (value == 2)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    else if (value == 3)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_control"));
                    break;

                case 236:   //AI #1 Category
                case 237:   //AI #2 Category
                    // Values 0 to 3 each pick a category text; other values produce an empty
                    // message.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                case 242:   //2 Outdoor temper sensor Type
                case 243:   //2 Floor temper sensor Type
                    // Binary choice: 0 is reported as NTC and every non-zero value as PT.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "NTC");
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PT");
                    break;

                case 255:   //EEV mode
                case 292:   //Dryness mode
                    // Shared by two addresses; 0 selects the linear text and any non-zero value
                    // the integration text.
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("linear_switching"));
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integration_switching"));
                    break;

                // Address 256 has no label; 0 reads as unused and any other value as used.
                case 256:
                    if (value == 0)
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTraceMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            // Empty when no case or branch matched.
            return strTraceMsg;
        }

        /// <summary>
        /// Rebuilds items from three alarm bytes: byte 130 gives keys 0–7, byte 129 keys 8–15 and
        /// byte 132 keys 16–21. Each key is the bit position plus 0, 8 or 16. Returns the number of
        /// active alarms, or -1 without touching anything when items is null. data must hold at
        /// least 133 bytes or the indexing throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<Int32, string> items)
        {
            if (items == null) return -1;

            // Cleared first so the dictionary reflects only this packet; Add would otherwise throw
            // on a key left over from an earlier call.
            items.Clear();

            UInt16 addr = 130;

            // Example: data[130] = 0x05 sets bits 0 and 2, adding key 0 (fan text plus "1") and
            // key 2 (lp text plus "1").
            if ((data[addr] & 0x01) > 0) items.Add(0, String.Format("{0}{1}", Res2Str("fan"), "1"));
            if ((data[addr] & 0x02) > 0) items.Add(1, String.Format("{0}{1}", Res2Str("comp"), "1"));
            if ((data[addr] & 0x04) > 0) items.Add(2, String.Format("{0}{1}", Res2Str("lp"), "1"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("lp1_unstable_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(5, String.Format("{0}{1}", Res2Str("defrost1"), "1"));
            if ((data[addr] & 0x40) > 0) items.Add(6, String.Format("{0}{1}", Res2Str("low_temper"), "1"));
            if ((data[addr] & 0x80) > 0) items.Add(7, String.Format("{0}{1}", Res2Str("high_temper"), "1"));

            // The second unit's flags use the same bit layout with keys offset by 8.
            addr = 129;
            if ((data[addr] & 0x01) > 0) items.Add(8, String.Format("{0}{1}", Res2Str("fan"), "2"));
            if ((data[addr] & 0x02) > 0) items.Add(9, String.Format("{0}{1}", Res2Str("comp"), "2"));
            if ((data[addr] & 0x04) > 0) items.Add(10, String.Format("{0}{1}", Res2Str("lp2"), "2"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("lp2_unstable_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(13, String.Format("{0}{1}", Res2Str("defrost"), "2"));
            if ((data[addr] & 0x40) > 0) items.Add(14, String.Format("{0}{1}", Res2Str("low_temper"), "2"));
            if ((data[addr] & 0x80) > 0) items.Add(15, String.Format("{0}{1}", Res2Str("high_temper"), "2"));

            // Byte 132 carries the AI1–AI4 flags and two humidity-related flags, keyed 16 to 21.
            addr = 132;
            if ((data[addr] & 0x01) > 0) items.Add(16, "AI1");
            if ((data[addr] & 0x02) > 0) items.Add(17, "AI2");
            if ((data[addr] & 0x04) > 0) items.Add(18, "AI3");
            if ((data[addr] & 0x08) > 0) items.Add(19, "AI4");
            if ((data[addr] & 0x10) > 0) items.Add(20, Res2Str("humidify"));
            if ((data[addr] & 0x20) > 0) items.Add(21, Res2Str("humidification_sensor"));

            // The count equals the number of set bits that have a mapping above.
            return items.Count();
        }

        /// <summary>
        /// Running when bit 0 of byte 128 is set; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[128] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning if any bit of bytes 130, 129 or 132 is set, the same bytes
        /// CheckWarningData decodes.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[130] > 0 || data[129] > 0 || data[132] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of the three accumulators in controller.loggingDataForStatus,
        /// keeping max, min, sum and count so SummaryTrendData can later report the extremes and
        /// mean of the window. Raw words are scaled by 0.1, so 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // recent_data[42] selects the word that feeds slot 0: word 76 when it is 0, word 78
            // otherwise.
            if (controller.recent_data[42] == 0)
            {
                double value = controller.recent_data[76] * 0.1;
                // The first sample seeds max, min and sum, so comparisons never start from values
                // left in an empty accumulator.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    // Example: samples 23.5, 24.0 and 22.8 end with max 24.0, min 22.8, sum 70.3
                    // and count 3.
                    if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }
                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                // Same accumulation as the branch above, fed from word 78.
                double value = controller.recent_data[78] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }
                controller.loggingDataForStatus[0].count++;
            }

            // Slot 1 follows the same rule with selector word 43, choosing word 77 or word 79.
            if (controller.recent_data[43] == 0)
            {
                double value = controller.recent_data[77] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                double value = controller.recent_data[79] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }

            {
                // Slot 2 has no selector and always takes word 80.
                double value = controller.recent_data[80] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
        }

        /// <summary>
        /// Turns the accumulators into a TrendLogItems with one entry per slot that received at
        /// least one sample. Then it clears the buffer and restarts the logging time, so the next
        /// window starts empty. Slots with count 0 are skipped, which also keeps the average from
        /// dividing by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems trendItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Mean from the running sum: 70.3 over 3 samples gives 23.433…, rounded to 23.4.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Address 276 is reported with recent_data[0] scaled by 0.1 as its accompanying
                // value.
                trendItems.AddTrendItem(276, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Slot 1 takes its accompanying value from recent_data[1] only when
                // recent_data[15] is 3; otherwise it uses recent_data[0], the same word as slot 0.
                if (controller.recent_data[15] == 3) trendItems.AddTrendItem(277, max, avg, min, controller.recent_data[1] * 0.1, true);
                else trendItems.AddTrendItem(277, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // Slot 2 pairs with recent_data[4].
                trendItems.AddTrendItem(280, max, avg, min, controller.recent_data[4] * 0.1, true);
            }

            // The reset comes after all three slots are read; doing it earlier would report empty
            // data.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily worksheet starting at column datum, then
        /// moves datum six columns right for the next controller's block. Any exception from layout
        /// or data writing is caught and reported as false, and datum is then left unchanged
        /// because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the trend export as three groups in the order 276, 277, 280, each holding a
        /// setting entry (flag true) and a measured entry (flag false) for the same address.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string modelName = controller.Name;
            ExcelTrenditems[] items = new ExcelTrenditems[3]
            {
                new ExcelTrenditems(Res2Str("unit1_temper"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 276, true),
                    new ExcelTrenditem(Res2Str("measure"), 276, false)
                }),
                new ExcelTrenditems(Res2Str("unit2_temper"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 277, true),
                    new ExcelTrenditem(Res2Str("measure"), 277, false)
                }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[2]
                {
                    new ExcelTrenditem(Res2Str("setting"), 280, true),
                    new ExcelTrenditem(Res2Str("measure"), 280, false)
                })
            };
            ExcelTrendGroup tplGroup = new ExcelTrendGroup(modelName, items);
            return tplGroup;
        }

        /// <summary>
        /// Draws the fixed header and grid for one six-column block. ExcelCellBase.GetAddress takes
        /// the row first, so datum is a column. Row 4 holds the controller name merged over columns
        /// datum to datum+5, row 5 the three item names each merged over two columns, and row 6
        /// alternating setting and measure captions. Rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
        /// take the records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            string addr = string.Empty;

            // ysrc is the last column of the block, datum + 5.
            int ysrc = datum + 5;
            addr = ExcelCellBase.GetAddress(4, datum, 4, ysrc);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            int yOffset = datum;
            yOffset++;
            addr = ExcelCellBase.GetAddress(5, datum, 5, yOffset);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("unit1_temper"));
            // The two ++yOffset are evaluated left to right, so with datum = 10 this merges row 5,
            // columns 12 to 13, and the next pair takes 14 to 15.
            addr = ExcelCellBase.GetAddress(5, ++yOffset, 5, ++yOffset);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("unit2_temper"));

            addr = ExcelCellBase.GetAddress(5, ++yOffset, 5, ++yOffset);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // yOffset goes back to the block's first column and walks all six columns of row 6,
            // giving each a width of 6.63.
            yOffset = datum;
            addr = ExcelCellBase.GetAddress(6, yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(yOffset).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(yOffset).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(yOffset).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(yOffset).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(yOffset).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, ++yOffset);
            SetExcelText(ws, addr, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(yOffset).Width = 6.63;

            yOffset = datum + 5;
            // Outer box from row 4 down to the last record row across the six columns; the four
            // addresses are the block's corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, yOffset), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset), ExcelBorderStyle.Thin);

            yOffset = datum + 5;
            addr = ExcelCellBase.GetAddress(5, datum, 5, yOffset);
            // Thin lines above and below the item-name row.
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            yOffset = datum;
            yOffset += 5;
            addr = ExcelCellBase.GetAddress(6, datum, 6, yOffset);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges at columns datum+1, +3 and +5 split setting from measure inside
            // each pair, from row 6 down.
            yOffset = datum + 1;
            addr = ExcelCellBase.GetAddress(6, yOffset, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            yOffset += 2;
            addr = ExcelCellBase.GetAddress(6, yOffset, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            yOffset += 2;
            addr = ExcelCellBase.GetAddress(6, yOffset, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left edges at columns datum+2 and +4, from row 5 down, separate the three
            // items.
            yOffset = datum + 2;
            addr = ExcelCellBase.GetAddress(5, yOffset, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            yOffset += 2;
            addr = ExcelCellBase.GetAddress(5, yOffset, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, yOffset);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            yOffset = datum + 5;
            // Dotted bottom lines run on record rows 7 through the next-to-last record row; the
            // last record row is closed by the outer box instead.
            for (int col = 0; col < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                addr = ExcelCellBase.GetAddress(col + 7, datum, col + 7, yOffset);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block. For each of addresses 276, 277 and 280, guide goes
        /// in the setting column and avg in the measure column, on row j + 7 for record j. Records
        /// with bSet false leave their cells untouched. A missing or null array skips that item but
        /// still moves on to the next column pair.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            string addr = string.Empty;

            // bsrc is the measure column, one to the right of the setting column datum.
            int bsrc = datum;
            bsrc++;
            if (logValues.ContainsKey(276))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(276, out value))
                {
                    if (value != null)
                    {
                        // Needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter array
                        // throws, and ExcelPrintData turns that into a false result.
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (value[j].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
                                addr = ExcelCellBase.GetAddress(j + 7, bsrc);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
                            }
                        }
                    }
                }
            }
            // Adding two moves to the next item's column pair; datum is a by-value copy, so the
            // caller's value does not change.
            datum += 2;

            bsrc = datum + 1;
            if (logValues.ContainsKey(277))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(277, out value))
                {
                    if (value != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (value[j].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
                                addr = ExcelCellBase.GetAddress(j + 7, bsrc);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
                            }
                        }
                    }
                }
            }
            // The third pair starts four columns right of the block's first column.
            datum += 2;

            bsrc = datum + 1;
            if (logValues.ContainsKey(280))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(280, out value))
                {
                    if (value != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (value[j].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].guide);
                                addr = ExcelCellBase.GetAddress(j + 7, bsrc);
                                SetExcelText(ws, addr, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the three trend names in the index order that GetTrendDataItemAddress
        /// uses; returns 3, or -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("unit1_temper"));
            items.Add(Res2Str("unit2_temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0 to 2.
            ushort address = 65535;
            if (index == 0) address = 276;
            else if (index == 1) address = 277;
            else if (index == 2) address = 280;
            return address;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(Byte id, Int32 index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 300 matches the three 100-wide item columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws one controller's section on a printed page. The name row is 30 high at top 70,
        /// followed by an item-name row and a setting/measure row of 20 each. The values of 276,
        /// 277 and 280 then start at top 140 in three 100-wide columns from leftOffset.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int totalWidth = GetPrintPageWidth();
            
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, totalWidth, 30, mSFAlignmentCenter);

            topOffset += 30;

            DrawTextWithRect(Res2Str("unit1_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("unit2_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            int topBackup = topOffset;
            bool drawBorder = true;
            // drawBorder is always true here, so each item moves leftOffset by 100, placing the
            // items at +0, +100 and +200.
            PrintLogDataItem(g, 276, logValues, leftOffset, topOffset, drawBorder, PageNo);

            leftOffset += (drawBorder) ? 100 : 50;
            drawBorder = true;
            PrintLogDataItem(g, 277, logValues, leftOffset, topOffset, drawBorder, PageNo);

            leftOffset += (drawBorder) ? 100 : 50;
            drawBorder = true;
            PrintLogDataItem(g, 280, logValues, leftOffset, topOffset, drawBorder, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so the caller receives an initialized
            // view.
            BaseDetailView detailView = new DV_UCIndividualControlV11(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" and "-0%" texts are placeholders until UpdateUIForControllerItem writes
            // real values.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                Res2Str("unit1_temper"), "-0℃", Res2Str("unit2_temper"), "-0℃", Res2Str("humi"), "-0%", "", "", 3, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the shown values on a missed reply is left to the item's own
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a raw packet. Each value is a signed 16-bit word stored
        /// high byte first; the bytes are swapped into value before BitConverter.ToInt16, which
        /// reads little-endian on little-endian platforms, and the result is scaled by 0.1.
        /// Example: packet[155] = 0x00 and packet[156] = 0xEB give 235, shown as 23.5℃; 0xFF and
        /// 0x9C give -100, shown as -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            Int16 tmp = 0;
            // packet[88] picks the source of the first value: bytes 155–156 when it is 0, bytes
            // 159–160 otherwise.
            if (packet[88] == 0)
            {
                value[0] = packet[156];
                value[1] = packet[155];
                tmp = BitConverter.ToInt16(value, 0);
                item.Value1Current = String.Format("{0:F1}℃", tmp * 0.1);
            }
            else
            {
                value[0] = packet[160];
                value[1] = packet[159];
                tmp = BitConverter.ToInt16(value, 0);
                item.Value1Current = String.Format("{0:F1}℃", tmp * 0.1);
            }

            // Zone Setting
            if (packet[34] == 3)
            {
                // This branch runs when packet[34] is 3 and shows a second temperature, read from
                // bytes 157–158 when packet[90] is 0 or from bytes 161–162 otherwise.
                item.Value1Name = Res2Str("unit1_temper");
                item.IsShowValue2 = true;
                if (packet[90] == 0)
                {
                    value[0] = packet[158];
                    value[1] = packet[157];
                    tmp = BitConverter.ToInt16(value, 0);
                    item.Value2Current = String.Format("{0:F1}℃", tmp * 0.1);
                }
                else
                {
                    value[0] = packet[162];
                    value[1] = packet[161];
                    tmp = BitConverter.ToInt16(value, 0);
                    item.Value2Current = String.Format("{0:F1}℃", tmp * 0.1);
                }
            }
            else
            {
                // Otherwise only one temperature is shown, under the general temperature label.
                item.Value1Name = Res2Str("temper");
                item.IsShowValue2 = false;
            }

            // Humidity
            value[0] = packet[164];
            // Humidity is always read from bytes 163–164 and shown with one decimal and a percent
            // sign.
            value[1] = packet[163];
            tmp = BitConverter.ToInt16(value, 0);
            item.Value3Current = String.Format("{0:F1}%", tmp * 0.1);

            // Running and warning come from the controller's own state rather than this packet,
            // and IsConnected is set true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the shared FPP_UCINDIVIDUALV100001 instance.
            FPP_UCINDIVIDUALV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 262, the value 1 and bRun to XProtocolManager.ChangeBit, along with
            // the texts "Run" and "Stop".
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 262, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Has no effect for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
