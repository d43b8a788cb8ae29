namespace XProtocol.ProcessProtocol
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Common;
	using Common.ExcelDraw;
	using OfficeOpenXml;
	using OfficeOpenXml.Style;
	using Util;
	using XControls;
	using XProtocol.DetailView;
	using XProtocol.FPContainer;
	using XProtocol.FPPProcess;
	using XProtocol.Utility;

	internal class PT_MPC4HLO_20170412 : BaseProcessProtocolData, IProcessProtocolData
	{
		private static volatile PT_MPC4HLO_20170412 _instance = null;

		private static object syncRoot = new object();

		/// <summary>
		///     PT_MPC4HLO_20170412의 Instance를 반환합니다.
		/// </summary>
		/// <returns>PT_MPC4HLO_20170412의 Instance</returns>
		public static PT_MPC4HLO_20170412 Instance()
		{
			// The outer check keeps the lock off the common path. The inner check stops two
			// threads that both saw null from each building an instance. The field is volatile so
			// a thread never reads a half-built instance.
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
					{
						_instance = new PT_MPC4HLO_20170412();
					}
				}
			}

			return _instance;
		}

		/// <summary>
		///     PT_MPC4HLO_20170412 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		private PT_MPC4HLO_20170412()
		{
			// The order of this list is the trend index: TrendDataLogging, SummaryTrendData, the
			// Excel columns, the printed columns and GetTrendDataItemAddress all walk it in this
			// order, so reordering it moves every report column.
			this._mi = new List<MeasurementItem>();
			// Only items with UseSettingValue get a second "setting" column. SettingAddress is the
			// register holding the setting that is reported beside the measurement.
			this._mi.Add(new MeasurementItem { Address = 5, Name = this.Res2Str("lp"), Unit = string.Empty, Multiply = 0.1, SettingAddress = 27, UseSettingValue = true });
			this._mi.Add(new MeasurementItem { Address = 6, Name = this.Res2Str("hp"), Unit = string.Empty, Multiply = 0.1, SettingAddress = 28, UseSettingValue = true });
			this._mi.Add(new MeasurementItem { Address = 7, Name = this.Res2Str("op"), Unit = string.Empty, Multiply = 0.1 });
			this._mi.Add(new MeasurementItem { Address = 9, Name = this.Res2Str("lp_refrigerant_gas_temp"), Unit = string.Empty, Multiply = 1.0 });
			this._mi.Add(new MeasurementItem { Address = 10, Name = this.Res2Str("hp_refrigerant_gas_temp"), Unit = string.Empty, Multiply = 1.0 });

			this._polling = new List<PollingItem>();
			// A single read with function 3 covers registers 0 through 50, which includes the
			// warning register 4, the readings 5 to 10 and the setting registers up to 48.
			this._polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 0, Quantity = 51 });
		}

		/// <summary>
		///     Controller의 Packet을 파싱하여, 변화된 설정 내용을 string으로 반환한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="itemName">명칭(Item Name)</param>
		/// <param name="itemUnit">단위(Item Unit)</param>
		/// <param name="address">Data</param>
		/// <param name="value">설정변경 문자열</param>
		/// <returns>설정변경 문자열</returns>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string strOut = string.Empty;

			// Addresses not listed here return an empty string.
			switch (address)
			{
				// The unit code matches exactly 0, 1 or 2. Any other value, including a fractional
				// one, is reported as psi.
				case 21:
					if (value == 0)
					{
						strOut = string.Format("{0} {1} : ㎏f", itemName, this.Res2Str("changed"));
					}
					else if (value == 1)
					{
						strOut = string.Format("{0} {1} : bar", itemName, this.Res2Str("changed"));
					}
					else if (value == 2)
					{
						strOut = string.Format("{0} {1} : ㎫", itemName, this.Res2Str("changed"));
					}
					else
					{
						strOut = string.Format("{0} {1} : psi", itemName, this.Res2Str("changed"));
					}

					break;
				// Codes 0 to 5 are named refrigerants. Every other value falls to R23.
				case 22:
					if (value == 0)
					{
						strOut = string.Format("{0} {1} : R22", itemName, this.Res2Str("changed"));
					}
					else if (value == 1)
					{
						strOut = string.Format("{0} {1} : R134A", itemName, this.Res2Str("changed"));
					}
					else if (value == 2)
					{
						strOut = string.Format("{0} {1} : R404A", itemName, this.Res2Str("changed"));
					}
					else if (value == 3)
					{
						strOut = string.Format("{0} {1} : R407C", itemName, this.Res2Str("changed"));
					}
					else if (value == 4)
					{
						strOut = string.Format("{0} {1} : R410A", itemName, this.Res2Str("changed"));
					}
					else if (value == 5)
					{
						strOut = string.Format("{0} {1} : R507", itemName, this.Res2Str("changed"));
					}
					else
					{
						strOut = string.Format("{0} {1} : R23", itemName, this.Res2Str("changed"));
					}

					break;
				case 23:
					if (value == 0)
					{
						strOut = string.Format("{0} {1} : ℃", itemName, this.Res2Str("changed"));
					}
					else
					{
						strOut = string.Format("{0} {1} : ℉", itemName, this.Res2Str("changed"));
					}

					break;
				case 24:
					if (value == 0)
					{
						strOut = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("manual"));
					}
					else
					{
						strOut = string.Format("{0} {1} : {2}", itemName, this.Res2Str("changed"), this.Res2Str("auto"));
					}

					break;
				// These settings are plain numbers, so the value is printed as is with the item's
				// unit.
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 35:
				case 37:
				case 39:
				case 40:
				case 43:
				case 44:
				case 47:
				case 48:
					strOut = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
					break;
				default:
					break;
			}

			return strOut;
		}

		/// <summary>
		///     Controller의 Packet을 파싱하여, Controller의 경고를 확인하고, 발생된 경고문구를 반환한다.
		///     경고 발생은 정상(0)인 경우, 1이상인 경우에 발생된 경고 문구를 items에 반환한다.
		///     items은 사전(Dictionary)로 구성되어 있는데, key는 경고항목의 인덱스이고, value는 경고문구이다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="data">packet</param>
		/// <param name="items">경고항목의 인덱스  - 경고문구</param>
		/// <returns>경고항목의 개수</returns>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			// Returns -1 when there is no dictionary to fill. Otherwise the dictionary is cleared
			// first, so it holds only the warnings in this packet.
			if (items == null)
			{
				return -1;
			}
			else
			{
				items.Clear();
			}

			// Register 4 is a bit field: bit 0 is the LP sensor, bit 1 the HP sensor and bit 2 the
			// OP sensor. The dictionary keys 0 to 2 follow the bit positions.
			int warning = CalAddress.mGetConverterAddrToUInt16(data, 4, 0);

			if ((warning & 0x01) > 0)
			{
				items.Add(0, this.Res2Str("lp_sensor"));
			}

			if ((warning & 0x02) > 0)
			{
				items.Add(1, this.Res2Str("hp_sensor"));
			}

			if ((warning & 0x04) > 0)
			{
				items.Add(2, this.Res2Str("op_sensor"));
			}

			return items.Count;
		}

		/// <summary>
		///     Controller의 동작 상태를 확인하지 않고, 항상 true를 반환한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="data">packet</param>
		/// <returns>IsRunning</returns>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			return true;
		}

		/// <summary>
		///     Controller의 Packet을 파싱하여, Controller가 경고상태이면 true, 정상상태이면 false를 반환한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="data">packet</param>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			int warning = CalAddress.mGetConverterAddrToUInt16(data, 4, 0);

			// Any nonzero bit counts as a warning here, including bits above 2 that
			// CheckWarningData does not list. Such a controller can be flagged as warning while
			// its list is empty.
			return warning > 0;
		}

		/// <summary>
		///     Log 내역에 추가한
		///     OnMin, OnMax, OffMin, OffMax, InputMin, InputMax, InputAccumulate, InputCount, OutputMin, OutputMax, OutputAccumulate, OutputCount
		///     을 갱신시킨다.
		/// </summary>
		/// <param name="controller">Controller</param>
		public void TrendDataLogging(Controller controller)
		{
			int index = 0;
			// Register 21 holds the pressure unit code. The pressures at addresses 5 to 7 are
			// scaled by it rather than by their fixed Multiply, so the trend follows the unit the
			// controller displays. The gas temperatures keep Multiply 1.0.
			double pressureScale = Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);

			foreach (MeasurementItem item in this._mi)
			{
				if (item.Address >= 5 && item.Address <= 7)
				{
					this.AccumTrend(controller, item.Address, pressureScale, index);
				}
				else
				{
					this.AccumTrend(controller, item.Address, item.Multiply, index);
				}

				index++;
			}
		}

		/// <summary>
		///     Log 내역에 추가한 데이터를 TrendLogItems으로 만들어 반환한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <returns>TrendLogItems</returns>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			TrendLogItems trendLogs = new TrendLogItems(controller);
			int index = 0;
			double pressureScale = Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);

			foreach (MeasurementItem item in this._mi)
			{
				if (item.Address >= 5 && item.Address <= 7)
				{
					// The setting value is read from recent_data and scaled with the same pressure
					// scale as the measurement, so both sit in one unit.
					this.StatTrendData(controller, trendLogs, item.Address, index, this.MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress] * pressureScale : 0.0, item.UseSettingValue);
				}
				else
				{
					// No item outside addresses 5 to 7 uses a setting value, so this branch always
					// passes 0.0.
					this.StatTrendData(controller, trendLogs, item.Address, index, this.MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress] * 0.1 : 0.0, item.UseSettingValue);
				}

				index++;
			}

			// Statistics must be taken before the buffer is cleared. Resetting the start time
			// after that begins the next logging period.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;

			return trendLogs;
		}

		/// <summary>
		///     Log 내역을 Excel로 출력한다
		/// </summary>
		/// <param name="worksheet">Excel Worksheet</param>
		/// <param name="datum">개별 행을 위한 기준열</param>
		/// <param name="controller">Controller</param>
		/// <param name="log">Log 내역</param>
		/// <returns>출력 성공 여부</returns>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				this.ExcelBaseLayout(worksheet, datum, controller.Name);
				this.ExcelPrintData(worksheet, datum, log);

				// Each item takes two columns when it has a setting and one otherwise: 2 + 2 + 1 +
				// 1 + 1 = 7. Moving datum by this count places the next controller right after
				// this one.
				int total = 0;
				foreach (MeasurementItem item in this._mi)
				{
					if (item.UseSettingValue)
					{
						total += 2;
					}
					else
					{
						total += 1;
					}
				}

				datum += total;
			}
			catch
			{
				return false;
			}

			return true;
		}

		public ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			ExcelTrendGroup rvaue = new ExcelTrendGroup();
			rvaue.GroupTitle = controller.Name;

			ExcelTrenditems item = null;
			foreach (MeasurementItem mi in this._mi)
			{
				if (mi.UseSettingValue)
				{
					item = new ExcelTrenditems(
						mi.Name, 
						new ExcelTrenditem(this.Res2Str("measure"), mi.Address, false),
						new ExcelTrenditem(this.Res2Str("setting"), mi.Address, true));
				}
				else
				{
					item = new ExcelTrenditems(
						mi.Name, 
						new ExcelTrenditem(this.Res2Str("measure"), mi.Address, false));
				}
				
				rvaue.list.Add(item);
			}

			return rvaue;
		}

		/// <summary>
		///     Log 내역을 Excel로 출력하기 위한 기본 틀을 작성한다
		/// </summary>
		/// <param name="ws">Excel Worksheet</param>
		/// <param name="datum">개별 행을 위한 기준열</param>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
			{
				return;
			}

			int idx = 0;
			string address = string.Empty;

			int size = 0;
			foreach (MeasurementItem mi in this._mi)
			{
				size += mi.UseSettingValue ? 2 : 1;
			}

			// size is the offset of the last column, not a count. With 7 columns it is 6, so for
			// datum 3 the block spans columns 3 to 9.
			size--;

			idx = datum + size;
			
			// Row 4 holds the controller name merged across the whole block.
			address = ExcelCellBase.GetAddress(4, datum, 4, idx);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10.0f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

			idx = datum;
			foreach (var item in this._mi)
			{
				// For an item with a setting, ++idx moves to its second column inside the address,
				// so the name merges over both columns. The idx++ below then steps to the next
				// item.
				address = ExcelCellBase.GetAddress(5, idx, 5, item.UseSettingValue ? ++idx : idx);
				ws.Cells[address].Merge = true;
				SetExcelText(ws, address, 10.0f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item.Name);
				idx++;
			}
			
			idx = datum;
			foreach (var item in this._mi)
			{
				// The "setting" column comes before the "measure" column. This order must match
				// how ExcelPrintLogValues writes the values.
				if (item.UseSettingValue)
				{
					address = ExcelCellBase.GetAddress(6, idx);
					SetExcelText(ws, address, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, this.Res2Str("setting"));
					ws.Column(idx).Width = 9;
					idx++;
				}

				address = ExcelCellBase.GetAddress(6, idx);
				SetExcelText(ws, address, 9.0f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, this.Res2Str("measure"));
				ws.Column(idx).Width = 9;
				idx++;
			}

			idx = datum + size;
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, idx), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx), ExcelBorderStyle.Medium);

			idx = datum + size;
			address = ExcelCellBase.GetAddress(5, datum, 5, idx);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			idx = datum;
			idx += size;
			address = ExcelCellBase.GetAddress(6, datum, 6, idx);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			idx = datum;
			address = ExcelCellBase.GetAddress(6, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// Starting one column before datum lets each increment land on the item's last column,
			// where the medium right border closes its group.
			idx = datum - 1;
			foreach (var item in this._mi)
			{
				if (item.UseSettingValue)
				{
					idx += 2;
				}
				else
				{
					idx += 1;
				}

				address = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
				ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;
				if (item.UseSettingValue)
				{
					ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
				}
			}

			idx = datum + size;
			// Rows 7 onward hold the records. The last record row gets no thin bottom line because
			// the medium outer border covers it.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, idx);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			}
		}

		/// <summary>
		///     Log 내역을 Excel에 데이터를 출력한다
		/// </summary>
		/// <param name="ws">Excel Worksheet</param>
		/// <param name="datum">개별 행을 위한 기준열</param>
		/// <param name="logValues">Log 내역</param>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
			{
				return;
			}

			// Without a log the layout is left empty. The caller still advances datum.
			if (logValues == null)
			{
				return;
			}

			foreach (var item in this._mi)
			{
				ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
				if (item.UseSettingValue)
				{
					datum += 2;
				}
				else
				{
					datum += 1;
				}
			}
		}

		/// <summary>
		///     PT의 데이터 항목을 반환한다
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="items">PT의 데이터 항목</param>
		/// <returns>PT의 데이터 항목 카운트</returns>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if (items == null)
			{
				return -1;
			}
			else
			{
				items.Clear();
			}

			foreach (var item in this._mi)
			{
				items.Add(item.Name);
			}

			return items.Count;
		}

		/// <summary>
		///     PT의 데이터 항목별 리스트 번호를 리턴하는 함수로서,
		///     항목의 주소를 리턴하지만 항목이 없으면 UInt16.MaxValue를 리턴한다.
		///		Note : Graph 출력을 위함
		/// </summary>
		/// <param name="index">PT의 리스트 Index</param>
		/// <returns>PT의 데이터 항목 리스트 번호</returns>
		public ushort GetTrendDataItemAddress(int index)
		{
			// ushort.MaxValue marks an index past the end of the item list.
			if (this._mi.Count <= index)
			{
				return ushort.MaxValue;
			}

			return this._mi[index].Address;
		}

		/// <summary>
		///     Polling 회수를 반환하지만, 단지 PT3 Only용 이라 -1을 반환한다.
		/// </summary>
		/// <returns>Polling 회수(-1)</returns>
		public int GetPollingDataCount()
		{
			return -1;
		}

		/// <summary>
		///     Polling 회수에 해당하는 Polling data를 반환하지만, 단지 PT3 Only용 이라 null을 반환한다.
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="index">Polling 회수</param>
		/// <returns>Polling data(null)</returns>
		public byte[] GetPollingData(byte id, int index)
		{
			return null;
		}

		/// <summary>
		///     Controller의 Packet을 CRC16으로 체크하지 않고, 항상 false를 반환한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="packet">packet</param>
		/// <param name="length">패킷의 길이</param>
		/// <returns>CRC16 Check 결과(false)</returns>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			return false;
		}

		public int GetPrintPageWidth()
		{
			int size = 0;
			foreach (MeasurementItem item in this._mi)
			{
				if (item.UseSettingValue)
				{
					// Must match the widths in PrintLogData: 100 for an item with a setting and 50
					// otherwise, which gives 350 for this item list.
					size += 100;
				}
				else
				{
					size += 50;
				}
			}

			return size;
		}

		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int leftOrigin = 0;
			int topOrigin = 70;
			int nPageWidth = this.GetPrintPageWidth();
			int nWOData = 50;
			int nWData = nWOData * 2;
			int nDataRowHeight = 20;
			int nTitleHeight = 30;

			// Headers are placed with leftOrigin, while the data loop below moves leftOffset
			// itself. Both advance by the same widths, so the columns line up.
			this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOrigin, nPageWidth, nTitleHeight, mSFAlignmentCenter);
			topOrigin += nTitleHeight;
			foreach (MeasurementItem item in this._mi)
			{
				if (item.UseSettingValue)
				{
					this.DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOrigin, topOrigin, nWData, nDataRowHeight, mSFAlignmentCenter);
					leftOrigin += nWData;
				}
				else
				{
					this.DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOrigin, topOrigin, nWOData, nDataRowHeight, mSFAlignmentCenter);
					leftOrigin += nWOData;
				}
			}

			topOrigin += nDataRowHeight;
			leftOrigin = 0;
			foreach (MeasurementItem item in this._mi)
			{
				if (item.UseSettingValue)
				{
					// In print the setting column comes first, as in the Excel layout.
					this.DrawTextWithRect(this.Res2Str("setting"), g, mTimeFont, leftOffset + leftOrigin, topOrigin, nWOData, nDataRowHeight, mSFAlignmentCenter);
					leftOrigin += nWOData;
					this.DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + leftOrigin, topOrigin, nWOData, nDataRowHeight, mSFAlignmentCenter);
					leftOrigin += nWOData;
				}
				else
				{
					this.DrawTextWithRect(this.Res2Str("measure"), g, mTimeFont, leftOffset + leftOrigin, topOrigin, nWOData, nDataRowHeight, mSFAlignmentCenter);
					leftOrigin += nWOData;
				}
			}

			topOrigin += nDataRowHeight;
			foreach (MeasurementItem item in this._mi)
			{
				this.PrintLogDataItem(g, item.Address, logValues, leftOffset, topOrigin, item.UseSettingValue, PageNo);
				if (item.UseSettingValue)
				{
					leftOffset += nWData;
				}
				else
				{
					leftOffset += nWOData;
				}
			}
		}

		/// <summary>
		///     Controller별 Detail View를 생성하고, 제어부를 초기화합니다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <returns>초기화된 DetailView</returns>
		public BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView detailView = new DV_MPC4HLO_20170412(controller);
			detailView.InitializeUI();

			return detailView;
		}

		/// <summary>
		///     Controller별 Control Item을 생성하고, 초기화합니다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <returns>초기화된 ControllerItem</returns>
		public ControllerItem GetControllerItem(Controller controller)
		{
			return new ControllerItem(
				controller.ConverterID, 
				controller.ID, 
				controller.Name, 
				this.Res2Str("lp"), 
				string.Empty,
				this.Res2Str("hp"), 
				string.Empty, 
				this.Res2Str("op"), 
				string.Empty, 
				string.Empty, 
				string.Empty, 
				3, 
				false, 
				false, 
				false);
		}

		/// <summary>
		///     Controller의 Packet을 파싱하지 않고, ControllerItem을 초기화한다.
		/// </summary>
		/// <param name="item">ControllerItem</param>
		/// <param name="controller">Controller</param>
		public void NoReplyForControllerItem(ControllerItem item, Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		///     Controller의 Packet을 파싱하여, ControllerItem을 갱신한다.
		/// </summary>
		/// <param name="item">ControllerItem</param>
		/// <param name="controller">Controller</param>
		/// <param name="packet">packet</param>
		public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
		{
			short t;
			double scale = 1.0;
			// The scale comes from the unit carried in this packet, so the list item and the
			// stored trend can differ if recent_data is older than the packet.
			string unit = Util_MPC4HLO_20170412.GetPressureUnit(packet, out scale);

			// LP
			t = CalAddress.mGetConverterAddrToInt16(packet, 5, 0);
			item.Value1Current = string.Format(
				Util_MPC4HLO_20170412.DoubleStringFormat(0, scale, unit),
				t * scale);

			// HP
			t = CalAddress.mGetConverterAddrToInt16(packet, 6, 0);
			item.Value2Current = string.Format(
				Util_MPC4HLO_20170412.DoubleStringFormat(0, scale, unit),
				t * scale);

			// OP
			t = CalAddress.mGetConverterAddrToInt16(packet, 7, 0);
			item.Value3Current = string.Format(
				Util_MPC4HLO_20170412.DoubleStringFormat(0, scale, unit),
				t * scale);

			// Common
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			// Receiving a packet is taken as proof of connection. NoReplyForControllerItem handles
			// the other case.
			item.IsConnected = true;
		}

		/// <summary>
		///     Controller의 Packet을 파싱하여, Floor Plan Panel을 갱신한다.
		/// </summary>
		/// <param name="panel">Floor Plan Panel</param>
		/// <param name="controller">Controller</param>
		/// <param name="packet">packet</param>
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			FPP_MPC4HLO_20170412.Instance.UpdateFPP(panel, controller, packet);
		}

		/// <summary>
		///     원격운전을 위한 함수이나, 이 Controller에서는 동작하지 않는다.
		/// </summary>
		/// <param name="controller">Controller</param>
		/// <param name="bRun">원격 운전정지 설정</param>
		public void RunControl(Controller controller, bool bRun)
		{

		}

		/// <summary>
		///     Controller의 시간을 PC의 시간으로 설정한다.
		/// </summary>
		/// <param name="controller">Controller</param>
		public void SetClock(Controller controller)
		{
			// N/A
		}
	}
}
