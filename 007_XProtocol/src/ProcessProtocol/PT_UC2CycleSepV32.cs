/*
 * Translates one controller type's raw register bytes into what the rest of the program shows:
 * change-log messages, alarm lists, run and alarm flags, list-item and floor-plan values, trend
 * statistics, Excel daily sheets, printed pages and exported data records. TrendDataLogging adds
 * one scaled value per call into loggingDataForStatus[0], and SummaryTrendData later turns those
 * totals into one trend item and clears them, so the two must be called in that order. Byte
 * offsets 92 to 94 of the received data carry run, defrost and alarm bits, and several methods
 * read them. Register 255 is the single trend series, shared by the trend, Excel and print paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC2CycleSepV32 : BaseProcessProtocolData, IProcessProtocolData
    {
		/// <summary>
		/// Single shared instance, created lazily; volatile keeps the double-checked lock in
		/// Instance from returning a half-built object to another thread.
		/// </summary>
		private static volatile PT_UC2CycleSepV32 _instance = null;
		private static object syncRoot = new Object();
		/// <summary>
		/// Checks for null once without the lock so later calls skip locking, then checks again
		/// inside the lock so two racing first callers still create only one instance.
		/// </summary>
		public static PT_UC2CycleSepV32 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_UC2CycleSepV32();
				}
			}
			return _instance;
		}

		/// <summary>
		/// Builds the log text for a setting written to register address; an address not listed in
		/// the switch returns an empty string.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strMsg = string.Empty;

			switch(address)
			{
				// These registers always print the number with its unit, e.g. value 12.5 and unit
				// "℃" give "name changed : 12.5℃" (with the localized word for changed).
				case 200:
				case 201:
				case 227:
				case 228:
				case 230:
				case 231:
				case 234:
				case 235:
				case 236:
					strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// In this group a value of 0 is shown as the localized "unused" word instead of a
				// number.
				case 202:
				case 203:
				case 204:
				case 208:
				case 209:
				case 216:
				case 217:
				case 218:
				case 219:
				case 220:
				case 221:
				case 222:
				case 223:
				case 232:
				case 233:
				case 239:
					if(value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 205:
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("manual") : Res2Str("auto"));
					break;
				// Register 210 has one more special value: -1 prints LP, 0 prints unused, and
				// anything else prints the number with its unit.
				case 210:
					if(value == -1)
						strMsg = string.Format("{0} 변경 : LP", itemName);
					else if(value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 211:
				case 212:
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
					break;
				case 213:
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "편차" : "듀얼");
					break;
				case 214:
					// Three-way choice: 0 and 1 each have their own text, and any other value
					// takes the simultaneous-start text.
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "적산교번" : (value == 1) ? Res2Str("sequencial_switching") : Res2Str("simultaneous_start"));
					break;
				case 224:
					if(value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if(value == 1)
						strMsg = string.Format("{0} 변경 : 히터", itemName);
					else if(value == 2)
						strMsg = string.Format("{0} 변경 : 자연", itemName);
					else if(value == 3)
						strMsg = string.Format("{0} 변경 : 핫가스", itemName);
					else
						strMsg = string.Format("{0} 변경 : unknown", itemName);
					break;
				case 225:
					if(value == 0)
						strMsg = string.Format("{0} 변경 : 시간", itemName);
					else if(value == 1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if(value == 2)
						strMsg = string.Format("{0} 변경 : 주기온도", itemName);
					else if(value == 3)
						strMsg = string.Format("{0} 변경 : 콤프적산", itemName);
					else if(value == 4)
						strMsg = string.Format("{0} 변경 : 입력", itemName);
					else
						strMsg = string.Format("{0} 변경 : unknown", itemName);
					break;
				case 226:
					if(value == 0)
						strMsg = string.Format("{0} 변경 : 시간", itemName);
					else if(value == 1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if(value == 2)
						strMsg = string.Format("{0} 변경 : 시간온도", itemName);
					else if(value == 3)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
					else
						strMsg = string.Format("{0} 변경 : unknown", itemName);
					break;
				case 229:
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
					break;
				// -50.1 is the scaled form of the raw -501 that UpdateUIForControllerItem also
				// treats as unused (-501 * 0.1), so both views agree. The double is compared
				// exactly.
				case 237:
				case 238:
					if(value == -50.1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 262:
					strMsg = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "전체정지" : "개벌졍지");
					break;
				case 263:
					if(value == 0)
						strMsg = string.Format("{0} 변경 : 32회", itemName);
					else if(value == 1)
						strMsg = string.Format("{0} 변경 : 64회", itemName);
					else if(value == 2)
						strMsg = string.Format("{0} 변경 : 128회", itemName);
					else
						strMsg = string.Format("{0} 변경 : unknown", itemName);
					break;
				// Values other than 0, 1 or 2 match no branch and leave the message empty.
				case 285:
				case 286:
					if(value == 0)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if(value == 1)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else if(value == 2)
						strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					break;
				case 287:
				case 288:
				case 289:
				case 290:
					strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
			}

			return strMsg;
		}

        /// <summary>
        /// Rebuilds items from the alarm bits of bytes 94 and 93. Bits 0 to 7 of byte 94 become
        /// keys 0 to 7, and bits 0 to 4 of byte 93 become keys 8 to 12. Returns the number of
        /// active alarms, or -1 if items is null.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps keys unique, so the Add calls below cannot collide with entries
            // from an earlier call.
            items.Clear();

			ushort address = 94;

			if((data[address] & 1) > 0)
				items.Add(0, Res2Str("air_blow_alarm"));

			if((data[address] & 2) > 0)
				items.Add(1, "콤프1경보");

			if((data[address] & 4) > 0)
				items.Add(2, "콤프2경보");

			if((data[address] & 8) > 0)
				items.Add(3, "LP1경보");

			if((data[address] & 16) > 0)
				items.Add(4, "LP2경보");

			if((data[address] & 32) > 0)
				items.Add(5, Res2Str("alarm_rp"));

			if((data[address] & 64) > 0)
				items.Add(6, Res2Str("defrost_alarm"));

			if((data[address] & 128) > 0)
				items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

			// The second alarm byte comes before the first in the data, so the loop moves back one
			// offset and continues the key numbering at 8.
			address = 93;

			if((data[address] & 1) > 0)
				items.Add(8, Res2Str("defrost_temper_sensor_alarm"));

			if((data[address] & 2) > 0)
				items.Add(9, Res2Str("alarm_high_temper"));

			if((data[address] & 4) > 0)
				items.Add(10, Res2Str("alarm_low_temper"));

			if((data[address] & 8) > 0)
				items.Add(11, "LP1불안정경보");

			if((data[address] & 16) > 0)
				items.Add(12, "LP2불안정경보");

			return items.Count();
        }

        /// <summary>
        /// Bit 0 of byte 92 is the run flag; bit 1 of the same byte is read as the defrost flag in
        /// UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
			ushort address = 92;

			if((data[ address] & 1) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
			ushort address = 93;

			// Any set bit in either alarm byte counts as a warning, i.e. the same two bytes that
			// CheckWarningData decodes.
			if(data[address] > 0 || data[address + 1] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample of recent_data[55], scaled by 0.1 (raw 235 becomes 23.5), into running
        /// max, min, sum and count. SummaryTrendData reads and resets these totals.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
			double OpSetTemper = controller.recent_data[55];

			OpSetTemper = OpSetTemper * 0.1;

			// The first sample after a reset seeds max, min and sum, so no sentinel values are
			// needed.
			if(controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = OpSetTemper;
				controller.loggingDataForStatus[0].min = OpSetTemper;
				controller.loggingDataForStatus[0].sum = OpSetTemper;
			}
			else
			{
				if (OpSetTemper > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = OpSetTemper;

				if (OpSetTemper < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = OpSetTemper;

				controller.loggingDataForStatus[0].sum += OpSetTemper;
			}

			controller.loggingDataForStatus[0].count += 1;
		}

        /// <summary>
        /// Averages the collected samples and always resets the buffer and start time, even if no
        /// samples were taken. Example: samples 20.0, 21.0 and 22.0 give max 22.0, min 20.0 and
        /// average 63/3 = 21.0.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
			double fMax = 0;
			double fMin = 0;
			double fAve = 0;

			Common.TrendLogItems stlItem = new Common.TrendLogItems(controller);

			// With a count of zero no item is added, which avoids a divide by zero, and an empty
			// TrendLogItems is returned.
			if(controller.loggingDataForStatus[0].count > 0)
			{
				fMax = controller.loggingDataForStatus[0].max;
				fMax = Math.Round(fMax, 1);
				fMin = controller.loggingDataForStatus[0].min;
				fMin = Math.Round(fMin, 1);
				fAve = controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
				fAve = Math.Round(fAve, 1);

				// Register 255 carries both series: the averaged scaled setting values and the
				// current raw recent_data[0] scaled by 0.1.
				stlItem.AddTrendItem((ushort)255, fMax, fAve, fMin, controller.recent_data[0] * 0.1, true);
			}

			controller.ClearLoggingBuffer();

			controller.first_data_logging_time = DateTime.Now;

			return stlItem;
        }

		/// <summary>
		/// Writes this controller's two-column daily block starting at column datum. On success
		/// datum moves two columns right for the next controller. If any exception occurs, false is
		/// returned and datum is left unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
#pragma warning disable 162
				if (Common.Constants.USE_EXCEL_LAYOUT_TYPE == 0)
				{
					ExcelBaseLayoutForUC2CycleSepV30Daily(worksheet, datum, controller.Name);
					ExcelPrintDataForUC2CycleSepV30Daily(worksheet, datum, log);
					datum += 2;
				}
#pragma warning restore 162
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Both chart series point at register 255 and are told apart only by the boolean, the same
		/// flag passed to AddTrendItem and PrintLogDataItem.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			Common.ExcelDraw.ExcelTrendGroup e = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
								new Common.ExcelDraw.ExcelTrenditems[]{
													
													new Common.ExcelDraw.ExcelTrenditems( Res2Str("temper"),
																new Common.ExcelDraw.ExcelTrenditem[]{
																	new Common.ExcelDraw.ExcelTrenditem( Res2Str("setting"), (ushort)255, true),
																	new Common.ExcelDraw.ExcelTrenditem( Res2Str("measure"), (ushort)255, false)
																})
								}
							);


			return e;
		}

		/// <summary>
		/// EPPlus GetAddress takes (row, column), so datum is a column index here. The controller
		/// name is merged across columns datum and datum+1 in row 4, and the temperature header
		/// across them in row 5. The setting and measure captions go in row 6, and records fill
		/// rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 6.
		/// </summary>
		private void ExcelBaseLayoutForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null) return;

			int iRow = 0;
			string Address = string.Empty;
			iRow = datum + 1;
			Address = ExcelCellBase.GetAddress(4, datum, 4, iRow);

			ws.Cells[Address].Merge = true;
			SetExcelText(ws, Address, (float)10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			iRow = datum;
			iRow = iRow + 1;
			Address = ExcelCellBase.GetAddress(5, datum, 5, iRow);
			ws.Cells[Address].Merge = true;
			SetExcelText(ws, Address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			iRow = datum;
			// iRow holds a column number from here on: datum for setting and datum+1 for measure,
			// each given width 6.63.
			Address = ExcelCellBase.GetAddress(6, iRow);
			SetExcelText(ws, Address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column(iRow).Width = 6.63;
			Address = ExcelCellBase.GetAddress(6, ++iRow);
			SetExcelText(ws, Address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column(iRow).Width = 6.63;


			iRow = datum + 1;
			// A thin outer frame spans rows 4 to the last record row across both columns of this
			// block.
			SetBorderAround(ws,
							ExcelCellBase.GetAddress(4, datum),
							ExcelCellBase.GetAddress(4, iRow),
							ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum),
							ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT + 6, iRow),
							ExcelBorderStyle.Thin);

			iRow = datum + 1;
			Address = ExcelCellBase.GetAddress(5, datum, 5, iRow);
			ws.Cells[Address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;



			iRow = datum;
			iRow++;

			Address = ExcelCellBase.GetAddress(6, datum, 6, iRow);
			ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// A dotted right edge on the setting column, from the caption row down to the last
			// record, separates it from the measure column.
			Address = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
			ws.Cells[Address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			char cRow = Convert.ToChar(datum + 1);
			// Only the first N-1 record rows get a dotted bottom; the last row's bottom edge comes
			// from the thin frame above.
			for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				Address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, cRow);
				ws.Cells[Address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills record row i+7 with guide in column datum and avg in column datum+1, and skips
		/// entries whose bSet is false. The register 255 array must hold at least
		/// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
		{
			if (ws == null) return;
			if (logValues == null) return;

			int iRow;
			string Address = string.Empty;


			iRow = datum;
			iRow++;

			if (logValues.ContainsKey(255))
			{
				Common.LogValue[] arLog = null;
				if (logValues.TryGetValue(255, out arLog))
				{
					if (arLog != null)
					{
						for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (arLog[i].bSet)
							{
								Address = ExcelCellBase.GetAddress(i + 7, datum);
								SetExcelText(ws, Address, (float)8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arLog[i].guide);
								Address = ExcelCellBase.GetAddress(i + 7, iRow);
								SetExcelText(ws, Address, (float)8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arLog[i].avg);
							}
						}
					}
				}
			}
		}

		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if(items == null)
				return -1;

			items.Clear();

			items.Add(Res2Str("temper"));

			return items.Count();
		}

		/// <summary>
		/// Only index 0 maps to register 255, matching the single item in GetTrendDataItems; any
		/// other index returns 65535.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort data = 255;
			if(index != 0)
				data = 65535;
			return data;
		}

		public int GetPollingDataCount()
		{
			return -1;
		}

		public byte[] GetPollingData(byte id, int index)
		{
			return null;
		}

		public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
		{
			return false;
		}

		public int GetPrintPageWidth()
		{
			return 100;
		}

		/// <summary>
		/// Stacks a 30-pixel name row and two 20-pixel header rows under a 70-pixel top margin, so
		/// the data items start at 70 + 30 + 20 + 20 = 140. Setting and measure each take half of
		/// the 100-pixel page width.
		/// </summary>
		public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset,int PageNo)
		{
            int topOffset = 70;
			int nPageWidth = this.GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nPageWidth, 30, mSFAlignmentCenter);
			topOffset += 30;

			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+50, topOffset, 50, 20, mSFAlignmentCenter);
			topOffset += 20;

			this.PrintLogDataItem(g, (ushort)255, logValues, leftOffset, topOffset, true, PageNo);
		}
		
		public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
		{
			DetailView.BaseDetailView retDV = new DV_UC2CycleSepV32(controller, controller.Name);
			retDV.InitializeUI();
			return retDV;
		}
		
		/// <summary>
		/// The "-0℃" texts are placeholders shown until UpdateUIForControllerItem fills in values
		/// from a packet.
		/// </summary>
		public XControls.ControllerItem GetControllerItem(Common.Controller controller)
		{
			return new XControls.ControllerItem( controller.ConverterID, controller.ID, controller.Name,
												Res2Str("temper")+" / "+Res2Str("setting"), "-0℃ / -0℃",
												Res2Str("deviation"), "-0℃",
												Res2Str("high_temper"), "-0℃",
												Res2Str("low_temper"), "-0℃",
												4, false, false, false, false);
		}
		
		public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Each 16-bit value is stored high byte first. Copying the bytes in reverse order lets
		/// BitConverter read it on a little-endian machine. Example: packet[113]=0x00 and
		/// packet[114]=0xEB give 235, shown as "23.5℃".
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
		{
			byte[] bt = new byte[2];
			Int16 iValue;
			string szTemp = string.Empty;


			//온도
			bt[0] = packet[114];
			bt[1] = packet[113];
			iValue = BitConverter.ToInt16(bt, 0);
			item.Value1Current = string.Format("{0:F1}℃ / ", iValue * 0.1);
			bt[0] = packet[4];
			bt[1] = packet[3];
			iValue = BitConverter.ToInt16(bt, 0);
			item.Value1Current = item.Value1Current + string.Format("{0:F1}℃", iValue * 0.1);

			//편차
			bt[0] = packet[6];
			bt[1] = packet[5];
			iValue = BitConverter.ToInt16(bt, 0);
			item.Value2Current = string.Format("{0:F1}℃", iValue * 0.1);

			// Registers 238 and 237 fill the third and fourth values. A raw -501 shows the unused
			// text and hides that value; any other raw value is scaled by 0.1.
			iValue = CalAddress.mGetConverterAddrToInt16(packet, 238);
			if(iValue == -501)
			{
				szTemp = Res2Str("unused");
				item.IsShowValue3 = false;
			}
			else
			{
				szTemp = string.Format("{0}℃", iValue * 0.1);
				item.IsShowValue3 = true;
			}
			item.Value3Current = szTemp;

			iValue = CalAddress.mGetConverterAddrToInt16(packet, 237);
			if(iValue == -501)
			{
				szTemp = Res2Str("unused");
				item.IsShowValue4 = false;
			}
			else
			{
				szTemp = string.Format("{0}℃", iValue * 0.1);
				item.IsShowValue4 = true;
			}
			item.Value4Current = szTemp;

			// Defrost comes straight from bit 1 of byte 92. Run and alarm state reuse the flags
			// the controller already holds, and any packet marks the item as connected.
			item.IsDefrosting = (packet[92] & 2) > 0;
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		
		public void RunControl(Common.Controller controller, bool bRun)
		{
			// Writes bit 1 of register 244 with bRun, passing the localized label and the Run/Stop
			// texts to ChangeBit.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Common.Controller controller)
		{
		}

		/// <summary>
		/// Adds the temperature record only while connected, taking Val1 from recent_data[55] and
		/// Val2 from recent_data[0], both scaled by 0.1. The operation record is always added, and
		/// its Val1 is "1" only when the controller is both connected and running.
		/// </summary>
		public override void ExportICTData(Common.Controller controller, List<ICTData> list)
		{
			ICTData data;

			//ES01 온도 ICT 데이터
			if(controller.IsConnected)
			{
				data = new ICTData();
				data.EQPCode = ICTData.EQPCODE.ES01;
				data.EQPName = controller.Name;
				data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
				data.Val1 = string.Format("{0:F1}",  controller.recent_data[55] * 0.1);
				data.Val2 = string.Format("{0:F1}",  controller.recent_data[0] * 0.1);
				data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				if(controller.additional_List.ContainsKey("stall_type"))
					data.StallTypeCode = (string)controller.additional_List["stall_type"];
				list.Add(data);
			}

			//EC08 가동 ICT 데이터
			data = new ICTData();
			data.EQPCode = ICTData.EQPCODE.EC08;
			data.EQPName = controller.Name;
			data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
			data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
			data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if(controller.additional_List.ContainsKey("stall_type"))
				data.StallTypeCode = (string)controller.additional_List["stall_type"];
			list.Add(data);
		}

		/// <summary>
		/// Seeds stall_type with an empty string, so the ContainsKey checks in ExportICTData find
		/// it before any value is set.
		/// </summary>
		public override void InitAdditionalData(Common.Controller controller)
		{
			UpdateDictionaryValue(controller.additional_List, "stall_type", "");
		}
		
		/// <summary>
		/// Only stall_type keeps the given data. Any other key is still added or overwritten, but
		/// with null.
		/// </summary>
		public override void SetAdditionalData(Common.Controller controller, string key, object data)
		{
			object tmp = null;

			switch(key)
			{
				case "stall_type":
					tmp = data;
					break;
			}

			if(controller.additional_List.ContainsKey(key))
				controller.additional_List[key] = tmp;
			else
				controller.additional_List.Add(key, tmp);
		}

		/// <summary>
		/// Returns the stored stall_type as a string. Any other key, or a missing one, yields an
		/// empty string.
		/// </summary>
		public override string GetAdditionalData(Common.Controller controller, string key)
		{
			if(controller.additional_List.ContainsKey(key))
			{
				object data = controller.additional_List[key];
				switch(key)
				{
					case "stall_type":
						return (string)data;
				}
			}
			return string.Empty;
		}
    }
}
