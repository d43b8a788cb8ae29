/*
 * Turns one controller model's raw register block into alarm lists, running and alarm flags, list
 * and detail UI, trend statistics, printed and Excel daily reports, and ICT export records, all
 * through one lazily created shared instance. CalAddress maps a register number to a byte position
 * in the packet: register 225 supplies the alarm bits and register 224 the status bits. Register
 * 209, labelled temperature in every report, is the one value carried through the trend, Excel and
 * print paths. TrendDataLogging accumulates samples in the controller's loggingDataForStatus slot
 * 0 until SummaryTrendData reads and clears them. Extra per-controller settings live in
 * controller.additional_List under the "stall_type" key.
 */
namespace XProtocol.ProcessProtocol
{
	using System.Collections.Generic;
	using XProtocol.DetailView;
	using XProtocol.FPContainer;
	using XProtocol.FPPProcess;
	using Common;
	using System;
	using Util;
	using System.Drawing;
	using XControls;
	using OfficeOpenXml;
	using OfficeOpenXml.Style;
	using System.Linq;

	/// <summary>
	/// PT_TIC4MCOOLMAX_V110 프로세싱
	/// </summary>
	internal class PT_TIC4MCOOLMAX_V110 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// Shared instance, created on first use; volatile so a thread that skips the lock in
		/// Instance still sees a fully constructed object.
		/// </summary>
		private static volatile PT_TIC4MCOOLMAX_V110 _instance = null;
		private static object syncRoot = new object();

		public static PT_TIC4MCOOLMAX_V110 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					// Second check inside the lock stops two threads that both saw null from each
					// constructing an instance.
					if (_instance == null)
						_instance = new PT_TIC4MCOOLMAX_V110();
				}
			}
			return _instance;
		}

		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			int pos;
			if (items == null)
				return -1;

			// Clearing first keeps the Add calls below from throwing on keys left over from an
			// earlier call.
			items.Clear();

			// data[pos + 1] supplies keys 0–7, one per bit, and data[pos] supplies only key 8 from
			// its lowest bit; e.g. data[pos + 1] = 0x05 and data[pos] = 0x01 give keys 0, 2 and 8,
			// and the method returns 3.
			pos = CalAddress.mGetConverterAddressPos(225);

			if ((data[pos + 1] & 0x01) > 0)
				items.Add(0, Res2Str("fan_alarm"));
			if ((data[pos + 1] & 0x02) > 0)
				items.Add(1, Res2Str("alarm_comp"));
			if ((data[pos + 1] & 0x04) > 0)
				items.Add(2, Res2Str("heater_alarm"));
			if ((data[pos + 1] & 0x08) > 0)
				items.Add(3, Res2Str("defrost_alarm"));

			if ((data[pos + 1] & 0x10) > 0)
				items.Add(4, Res2Str("indoor_temp_sensor_alarm"));
			if ((data[pos + 1] & 0x20) > 0)
				items.Add(5, Res2Str("defrost_temper_sensor_alarm"));
			if ((data[pos + 1] & 0x40) > 0)
				items.Add(6, Res2Str("reserved_temper") + Res2Str("sensor_alarm"));
			if ((data[pos + 1] & 0x80) > 0)
				items.Add(7, Res2Str("alarm_high_temper"));

			if ((data[pos] & 0x01) > 0)
				items.Add(8, Res2Str("alarm_low_temper"));

			return items.Count();

		}
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			int pos;
			pos = CalAddress.mGetConverterAddressPos(224);
			// Running is bit 0 of the byte at pos + 1 of register 224; the other bits of that
			// register are read by UpdateUIForControllerItem.
			return (data[pos + 1] & (byte)0x01) > 0;
		}
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int pos;
			pos = CalAddress.mGetConverterAddressPos(225);
			// Any nonzero byte among the four starting at register 225 counts as a warning, so
			// this can be true for bits that CheckWarningData lists under no key.
			return (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0);
		}
		public void TrendDataLogging(Controller controller)
		{
			// Raw value is in tenths, e.g. 253 becomes 25.3.
			double curTemper = controller.recent_data[9] * 0.1;
			//status
			if (controller.loggingDataForStatus[0].count == 0)
			{
				controller.loggingDataForStatus[0].max = curTemper;
				controller.loggingDataForStatus[0].min = curTemper;
				controller.loggingDataForStatus[0].sum = curTemper;
			}
			else
			{
				if (curTemper > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = curTemper;
				if (curTemper < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = curTemper;
				controller.loggingDataForStatus[0].sum += curTemper;
			}
			// Incremented in both branches; SummaryTrendData divides by it.
			controller.loggingDataForStatus[0].count++;
		}
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			double logMax = 0;
			double logMin = 0;
			double logAvg = 0;
			TrendLogItems items = new TrendLogItems(controller);

			//status
			if (controller.loggingDataForStatus[0].count > 0)
			{
				logMax = controller.loggingDataForStatus[0].max;
				logMax = Math.Round(logMax, 1);
				logMin = controller.loggingDataForStatus[0].min;
				logMin = Math.Round(logMin, 1);
				// Average of all samples since the last clear, rounded to one decimal; e.g.
				// samples 25.3 and 25.7 give sum 51.0, count 2, average 25.5.
				logAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
				logAvg = Math.Round(logAvg, 1);

				// Values go in the order max, average, min, with recent_data[28] in tenths as the
				// fifth argument, all filed under register 209.
				items.AddTrendItem(209, logMax, logAvg, logMin, (controller.recent_data[28] * 0.1), true);
			}
			// buffer cleare            
			controller.ClearLoggingBuffer();
			// The buffer is cleared even when count was zero, and the window start is reset so the
			// next summary covers only samples taken from now on.
			controller.first_data_logging_time = DateTime.Now;
			return items;

		}
		/// <summary>
		/// Fills two sheet columns starting at datum, then advances datum by 2 so the next
		/// controller's block lands to the right; an exception in either step returns false and
		/// leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
				ExcelPrintDataForAirConV278Daily(ws, datum, log);
				datum = datum + 2;
			}
			catch { return false; }

			return true;
		}
		public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			// One group named after the controller holding a single temperature item whose setting
			// (true) and measured (false) series both come from register 209.
			ExcelDraw.ExcelTrendGroup ret = new ExcelDraw.ExcelTrendGroup(controller.Name,
				new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
				   new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 209, true),   // address, setValue
				   new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 209, false)   // address, setValue
				));
			return ret;
		}
		/// <summary>
		/// Builds the block frame: row 4 holds the merged controller name, row 5 the merged
		/// temperature header, row 6 the setting and measured headers in columns datum and datum +
		/// 1, and data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
		/// </summary>
		void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;
			int contIndex = 0;
			string adr = string.Empty;

			// 가지별 제어기 명            
			contIndex = datum + 1;
			adr = ExcelCellBase.GetAddress(4, datum, 4, contIndex);
			ws.Cells[adr].Merge = true;
			SetExcelText(ws, adr, 10, "", true, ref excelFontColor, ref excelCellColor,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName
			);

			contIndex = datum;
			contIndex++;


			adr = ExcelCellBase.GetAddress(5, datum, 5, contIndex);
			ws.Cells[adr].Merge = true;
			SetExcelText(ws, adr, 10, "", false, ref excelFontColor, ref excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper")
			);
			contIndex = datum;
			adr = ExcelCellBase.GetAddress(6, contIndex);
			SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting")
			);
			ws.Column(contIndex).Width = 6.63;

			adr = ExcelCellBase.GetAddress(6, ++contIndex);
			SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure")
			);
			ws.Column(contIndex).Width = 6.63;



			// Outer thin box spans rows 4 through the last data row across both columns.
			contIndex = datum + 1;
			// graph rectangle by box
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, contIndex),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, contIndex)
				, ExcelBorderStyle.Thin);

			// graph items border
			// 온도별 & 상태별 & 설정온도  경계선            
			contIndex = datum + 1;
			adr = ExcelCellBase.GetAddress(5, datum, 5, contIndex);
			ws.Cells[adr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			contIndex = datum;
			contIndex++;
			adr = ExcelCellBase.GetAddress(6, datum, 6, contIndex);
			ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			contIndex = datum;
			// Dotted left border on the second column, from row 6 down, separates the setting and
			// measured columns.
			adr = ExcelCellBase.GetAddress(6, ++contIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, contIndex);
			ws.Cells[adr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			contIndex = datum;
			// Thin right border from row 5 down closes the block's right edge.
			adr = ExcelCellBase.GetAddress(5, ++contIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, contIndex);
			ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// 시간테두리
			contIndex = datum + 1;
			// Dotted separators run from row 7 to row 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the
			// last data row takes its bottom edge from the outer box instead.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				adr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, contIndex);
				ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}
		/// <summary>
		/// Writes register 209's records into the frame: record i goes to sheet row i + 7, guide in
		/// column datum and avg in column datum + 1; records without bSet leave their row blank.
		/// </summary>
		void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
		{
			if (ws == null)
				return;
			if (logValues == null)
				return;

			int contIndex = 0;
			string adr = string.Empty;
			contIndex = datum;
			contIndex++;


			if (logValues.ContainsKey(209))
			{
				LogValue[] val = null;
				if (logValues.TryGetValue(209, out val))
				{
					if (val != null)
					{
						// val must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since
						// every index up to that count is read.
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (val[i].bSet)
							{
								adr = ExcelCellBase.GetAddress(i + 7, datum);
								SetExcelText(ws, adr, 8, "", false, ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide
								);

								adr = ExcelCellBase.GetAddress(i + 7, contIndex);
								SetExcelText(ws, adr, 8, "", false, ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg
								);
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Exposes a single trend item, so the result is 1, or -1 when items is null.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			items.Add(Res2Str("temper"));
			return items.Count();
		}

		/// <summary>
		/// Index 0 maps to register 209; any other index returns 0xFFFF as the no-address result.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			ushort address = 0xFFFF;
			switch (index)
			{
				case 0:
					address = 209;
					break;
			}
			return address;
		}
		/// <summary>
		/// Builds the change-log line for a written setting, picked by register address; addresses
		/// not listed below return an empty string.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string logString = string.Empty;
			switch (address)
			{
				case 228: //냉방설점온도
				case 229: //난방설정온도
				case 230: //제습설정온도
				case 233: //목표온도차이
				case 242: //브라인 목표온도
				case 255:
				case 256:
				case 257:
				case 258:
				case 259:
				case 270:
					logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 231: //온도보정
				case 232:
				case 234:
				case 235:
				case 236:
				case 237:
				case 241:
				case 243:
				case 244:
				case 245:
					// For this group a value of exactly 0 is logged as unused instead of a number.
					if (value == 0)
						logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 238: //저온보호설정온도
				case 239: //고온보호설정온도
					// Values at or below -50.1 read as unused; e.g. -50.1 logs unused while -50.0
					// logs the number and unit.
					if (value <= -50.1)
						logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 240: //배관히터 설정온도
					// Only 0 to 3 produce text; any other value leaves the result empty.
					if (value == 0)
						logString = string.Format("{0}  {1} : OFF", itemName, Res2Str("changed"));
					else if (value == 1)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 2)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
					else if (value == 3)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "핫가스");

					break;
				case 246: //제습운전 소운전구간 선택
					if (value == 0)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
					break;
				case 247: //알람을 OUT단자에 연계시키기
					if (value == 0)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
					else
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm"));
					break;
				case 248: //외부시간표 램프 Select
				case 249:
					// 0 to 3 map to fan, comp, heater and defrost; every other value, including 4
					// and above, logs remote.
					if (value == 0)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
					else if (value == 1)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
					else if (value == 2)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 3)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
					else
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
					break;
				case 260: //직동통신제어
					if (value == 0)
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
					else
						logString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;
			}
			return logString;
		}

		/// <summary>
		/// This protocol supplies no polling packets of its own: count -1, a null packet, and every
		/// received packet rejected.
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
		public int GetPrintPageWidth()
		{
			return 100;
		}
		/// <summary>
		/// Lays out top to bottom from y = 70: the name row is 30 high across the 100-unit page
		/// width, the temperature header 20 high at y = 100, then setting and measured 50 wide each
		/// at y = 120, and register 209's rows begin at y = 140.
		/// </summary>
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int curTopOffset = 70;

			int totalWidth = GetPrintPageWidth();
			DrawTextWithRect(controller.Name, g, this.mControllerNameFont,
				leftOffset, curTopOffset,
				totalWidth, 30,
				this.mSFAlignmentCenter);
			curTopOffset = curTopOffset + 30;

			//draw header
			DrawTextWithRect(Res2Str("temper"),
				g, this.mNormalFont,
				leftOffset, curTopOffset, 100, 20,
				this.mSFAlignmentCenter);

			curTopOffset = curTopOffset + 20;

			DrawTextWithRect(Res2Str("setting"),
				g, this.mTimeFont,
				leftOffset, curTopOffset, 50, 20,
				this.mSFAlignmentCenter);

			DrawTextWithRect(Res2Str("measure"),
				g, this.mTimeFont,
				leftOffset + 50, curTopOffset, 50, 20,
				this.mSFAlignmentCenter);

			curTopOffset = curTopOffset + 20;


			PrintLogDataItem(g, 209, logValues,
				leftOffset, curTopOffset, true, PageNo);
		}
		/// <summary>
		/// InitializeUI is called before the view is returned, so callers get a built view.
		/// </summary>
		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView view = new DV_TIC4MCOOLMAX_V110(controller, controller.Name);
			view.InitializeUI();
			return view;
		}
		/// <summary>
		/// The list row shows two values: temperature over setting, and deviation, both in ℃.
		/// </summary>
		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(controller.ConverterID,
				controller.ID,
				controller.Name,
				Res2Str("temper") + " / " + Res2Str("setting"),
				"℃ / ℃",
				Res2Str("deviation"),
				"℃",
				"",
				"",
				"",
				"",
				2,
				false,
				false,
				false,
				false);
		}
		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Value1 is registers 209 and 228 in tenths, e.g. raw 253 and 240 give "25.3℃ / 24.0℃".
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{

			//현재온도, 목표온도
			item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
			CalAddress.mGetConverterAddrToInt16(packet, 209) * 0.1,
			CalAddress.mGetConverterAddrToInt16(packet, 228) * 0.1);

			//편차
			Int16 tempValue = CalAddress.mGetConverterAddrToInt16(packet, 224);
			// Bit 0x40 of register 224 shows register 229 and bit 0x200 shows register 230; if
			// both are set, 0x40 wins, and with neither the second value is hidden.
			if ((tempValue & 0x40) > 0) // 편차표시값중
			{
				item.IsShowValue2 = true;

				tempValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
				item.Value2Current = string.Format("{0:F1}℃", tempValue * 0.1);
			}
			else if ((tempValue & 0x200) > 0) // 편차표시값하
			{
				item.IsShowValue2 = true;

				tempValue = CalAddress.mGetConverterAddrToInt16(packet, 230);
				item.Value2Current = string.Format("{0:F1}℃", tempValue * 0.1);
			}
			else
			{
				item.IsShowValue2 = false;
			}

			// Re-read because tempValue may have been overwritten by register 229 or 230 above.
			tempValue = CalAddress.mGetConverterAddrToInt16(packet, 224);
			item.IsDefrosting = (tempValue & 0x02) > 0;


			// Running and warning come from the controller's stored flags, not from this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		public void RunControl(Controller controller, bool bRun)
		{
			// Run and stop are sent through XProtocolManager.ChangeBit on register 224, the same
			// register whose bit 0 CheckControllerIsRunning reads back.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 224, 1, bRun, "Run", "Stop");
		}
		public void SetClock(Controller controller)
		{

		}
		/// <summary>
		/// Adds up to two records: ES01 only while connected, carrying recent_data[20] and
		/// recent_data[0] in tenths, and EC08 always, whose Val1 is "1" only when connected and
		/// running.
		/// </summary>
		public override void ExportICTData(Controller controller, List<ICTData> list)
		{
			if (controller.IsConnected)
			{
				ICTData item = new ICTData();
				item.EQPCode = ICTData.EQPCODE.ES01;
				item.EQPName = controller.Name;
				item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
				item.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
				item.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
				item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

				// The stored value is cast to string, so stall_type must hold a string or null.
				if (controller.additional_List.ContainsKey("stall_type"))
					item.StallTypeCode = (string)controller.additional_List["stall_type"];

				list.Add(item);
			}

			{
				ICTData item = new ICTData();
				item.EQPCode = ICTData.EQPCODE.EC08;
				item.EQPName = controller.Name;
				item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
				item.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
				item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				if (controller.additional_List.ContainsKey("stall_type"))
					item.StallTypeCode = (string)controller.additional_List["stall_type"];
				list.Add(item);
			}
		}

		public override void InitAdditionalData(Controller controller)
		{
			// Seeds stall_type with an empty string so GetAdditionalData and ExportICTData find
			// the key.
			UpdateDictionaryValue(controller.additional_List, "stall_type", "");
		}
		public override void SetAdditionalData(Controller controller, string key, object data)
		{
			// Only "stall_type" copies data; any other key is stored with a null value.
			object value = null;

			#region switch
			switch (key)
			{
				case "stall_type":
					value = data;
					break;
			}
			#endregion

			if (controller.additional_List.ContainsKey(key))
				controller.additional_List[key] = value;
			else
				controller.additional_List.Add(key, value);

		}
		/// <summary>
		/// Returns the stored stall_type text, which is null if null was stored; unknown or absent
		/// keys give an empty string.
		/// </summary>
		public override string GetAdditionalData(Controller controller, string key)
		{
			if (controller.additional_List.ContainsKey(key))
			{
				object value = controller.additional_List[key];

				#region switch
				switch (key)
				{
					case "stall_type":
						return (string)value;
				}
				#endregion
			}

			return string.Empty;
		}


	}
}
