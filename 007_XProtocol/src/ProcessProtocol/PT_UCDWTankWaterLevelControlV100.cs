/*
 * Adapts one kind of tank controller to the shared protocol interface. It reads raw register bytes
 * from polled packets to report alarms, running state and two temperatures, and it turns setting
 * changes into display messages. Tank temperature samples from TrendDataLogging build up in the
 * controller's loggingDataForStatus[0] slot until SummaryTrendData turns them into one trend item
 * under address 261 and clears the buffer, so each logging window needs the calls in that order.
 * The same address 261 keys the Excel template, the daily sheet written by ExcelPrintData (frame
 * first, then values) and the printed log. Clock and run commands are built and queued through
 * XProtocolManager.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own; every accumulating value lives on the Controller
    /// passed into each method, so one shared instance can serve many controllers.
    /// </summary>
    public class PT_UCDWTankWaterLevelControlV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists. The
        /// inner test under syncRoot stops two threads that both saw null from each creating one.
        /// Because _instance is volatile, other threads see the reference once it is published. The
        /// public constructor still allows separate instances outside this path.
        /// </summary>
        public static PT_UCDWTankWaterLevelControlV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UCDWTankWaterLevelControlV100();
                }
            }
            return _instance;
        }

        private static volatile PT_UCDWTankWaterLevelControlV100 _instance = null; // 싱글톤
        private static object syncRoot = new Object();                            // 싱글톤
        public PT_UCDWTankWaterLevelControlV100() { }                   //   생성자



        // request변경된 데이터 내용을 표시하기 위한 UI코딩
        // 예제 프로젝트의 form1.cs 파일을 참조
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for addresses with no case, for cases that only break (205–209, 211–215,
            // 218, 227), and for values that 228 and 237 don't map, so callers get an empty string
            // for those.
            string strRetValue = string.Empty;

			switch (address)
			{
				case 201:   //설정온도
					// Example: itemName "Set temp", itemUnit "℃" and value 25 give "Set temp
					// <changed> : 25℃", where <changed> is whatever Res2Str returns for "changed".
					strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 202:   //난방유입량
					strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 203:   //순환유입량
					strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 204:   //순환수온도유무
					// Zero reads as the off state and any nonzero value as on, so the number
					// itself is never shown for this address.
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				case 205:   //히터 운전수량
					break;

				case 206:   //펌프 손상건수
					break;

				case 207:   //물순환 켄덴싱시
					break;

				case 208:   //히터 온도유무
					break;

				case 209:   //LCD 타입설정
					break;

				case 210:   //순환수온도
					strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 211:   //물순환 횟수
					break;

				case 212:   //물순환 시간
					break;

				case 213:   //경보 출력
					break;

				case 214:   //경보리셋
					break;

				case 215:   //통신보호 초설정
					break;

				case 216:   //UP차 히터
					// Zero shows the "unused" text instead of a number. Any other value, negatives
					// included, is printed with its unit, as in the plain cases.
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 217:   //DW차 히터
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 218:   //사용방식
					break;

				case 219:   //히터온도 편차
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 220:   //전회 펌프온도1
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 221:   //전회 펌프온도2
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 222:   //펌프 가동주기(Day)
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 223:   //펌프 가동주기(시)
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 224:   //펌프 가동주기(분)
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 225:   //물순환 주기(시)
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 226:   //물순환 주기(분)
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				case 227:
					break;

				case 228:   //물순환 주기(시간) 0d : 32회, 1d : 64회, 2d : 128회
					// Only 0, 1 and 2 are mapped, to 32, 64 and 128 counts; 3 or more leaves the
					// result empty. These texts are fixed Korean and don't go through Res2Str.
					if (value == 0)
						strRetValue = string.Format("{0} 변경 : 32회", itemName);
					else if (value == 1)
						strRetValue = string.Format("{0} 변경 : 64회", itemName);
					else if (value == 2)
						strRetValue = string.Format("{0} 변경 : 128회", itemName);
					break;
				case 237:
					// Two fixed Korean labels cover 0 and 1; any other value returns an empty
					// string.
					if (value == 0)
						strRetValue = string.Format("{0} 변경 : 순차", itemName);
					else if (value == 1)
						strRetValue = string.Format("{0} 변경 : 적산", itemName);
					break;

				case 238:
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;
				case 239:
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;
				case 240:
					if (value == 0)
						strRetValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strRetValue = "" + itemName + " " + Res2Str("changed") + " : " + value + "" + itemUnit + "";
					break;

				default:
					break;
			}

			return strRetValue;
        }

        // 경보가 있는 경우 경보내용을 items에 처리한다. 예제프로젝트 참조
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list gives -1 before data is read. data itself is not checked and must hold
            // at least 105 bytes, or indexing throws.
            if (items == null) return (-1);

            // The list is cleared first so it reflects only this packet. Keys are fixed at 0–5, so
            // each flag appears at most once and Add never meets a duplicate key.
            items.Clear();
            ushort address = 104;

            // Byte 104 carries three alarm flags in its upper bits (0x10, 0x40, 0x80); bit 0x20
            // and the low nibble are not reported. Example: data[104] = 0x50 adds keys 0 and 1.
            if ((data[address] & 0x10) > 0) items.Add(0, "온도센서 경보");
            if ((data[address] & 0x40) > 0) items.Add(1, "펌프 경보");
            if ((data[address] & 0x80) > 0) items.Add(2, "물순환 경보");

            address = 103;
            // Byte 103 carries three more flags in its low bits. With data[104] = 0x50 and
            // data[103] = 0x03, keys 0, 1, 3 and 4 are added and the method returns 4.
            if ((data[address] & 0x01) > 0) items.Add(3, "히터경보");
            if ((data[address] & 0x02) > 0) items.Add(4, "수위이상 경보");
            if ((data[address] & 0x04) > 0) items.Add(5, "수위결선 경보");

            // Number of flags found, from 0 to 6.
            return items.Count();
        }

        // 제어기가 가동중인지를 확인하는 룰을 기술한다.
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 102 counts and the other bits are ignored, so 0xFE reads as
            // stopped and 0x01 as running.
            if ((data[102] & 0x01) > 0) return (true);
            else return (false);
        }

        // 제어기가 경보를 가진 상태인지를 확인하는 룰을 기술한다.
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 경보여부 확인
            if (data[103] > 0 || data[104] > 0 || data[105] > 0 || data[106] > 0) 
                return (true);
            else return (false);
        }


        //통계 관련
        public void TrendDataLogging(Controller controller)
        {
            // The raw value is in tenths of a degree, so 253 becomes 25.3. Only slot 0 of
            // loggingDataForStatus is used, and SummaryTrendData reads and resets it.
            double TankTemp = controller.recent_data[61] * 0.1;                //탱크온도

            // 최소 마스트값을 업데이트 합니다.
            if (controller.loggingDataForStatus[0].count == 0)  // 현재 로히 데이터가 없는 경우 처리
            {
                // With no samples yet, the first reading seeds max, min and sum, so whatever those
                // fields held is replaced rather than compared against.
                controller.loggingDataForStatus[0].max = TankTemp;
                controller.loggingDataForStatus[0].min = TankTemp;
                controller.loggingDataForStatus[0].sum = TankTemp;
            }
            else
            {
                if (TankTemp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = TankTemp;
                if (TankTemp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = TankTemp;
                controller.loggingDataForStatus[0].sum += TankTemp;
            }
            // count is incremented on both paths and is the divisor SummaryTrendData uses for the
            // average.
            controller.loggingDataForStatus[0].count += 1;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // When no samples were logged these zeros are never used, because no trend item is
            // added to logs.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems logs = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                // 평균을 계산하고, 로그데이터 아이템을 준비합니다.
                max = controller.loggingDataForStatus[0].max;
                // Each figure is rounded to one decimal before it is stored, so 25.34 becomes
                // 25.3.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: readings 25.3, 25.4 and 25.2 sum to 75.9 over a count of 3, giving
                // 25.3. The count > 0 guard above keeps this from dividing by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Address 261 is the trend key the Excel, print and trend-item methods of this
                // class also use. The setting value comes from recent_data[1], also in tenths, and
                // max, average and min are passed in that order.
                logs.AddTrendItem(261, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // Runs whether or not samples existed, so every call starts a new logging window. The
            // summary values above are read before this clear.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logs;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
                                   Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout call draws the frame of one controller block and the data call fills
                // its cells; both take the same datum as the block's first column.
                ExcelBaseLayoutFor201UC_DW_TankControl_V100Daily(worksheet, datum, controller.Name);

                ExcelPrintDataFor201UC_DW_TankControl_V100Daily(worksheet, datum, log);

                // Each controller block takes two columns (setting and measure), so datum moves
                // past them for the next controller. This line is not reached when either call
                // throws, so datum stays where it was on failure.
                datum += 2;
            }
            catch
            {
                // Any exception, including an index error from a log array that is too short,
                // becomes false instead of propagating.
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both series use address 261; the boolean marks the setting series (true) apart from
            // the measured series (false).
            ExcelTrendGroup templateTrendGroup = new ExcelTrendGroup(controller.Name, 
            new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("temper"),new ExcelTrenditem[]{ 
                    new ExcelTrenditem(Res2Str("setting"),261,true),
                    new ExcelTrenditem(Res2Str("measure"),261,false)})});

            return templateTrendGroup;
        }

        /// <summary>
        /// Draws only the frame; the values come from the companion print method. Rows are fixed (4
        /// name, 5 group caption, 6 column captions, 7 onward one per record) and the columns are
        /// datum and datum + 1.
        /// </summary>
        private void ExcelBaseLayoutFor201UC_DW_TankControl_V100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int endRow;
            string cellAddress = string.Empty;

            endRow = datum + 1;
            // Row 4, merged across columns datum and datum + 1, holds the controller name.
            cellAddress = ExcelCellBase.GetAddress(4, datum,
                                                   4, endRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0F, string.Empty , true, ref excelFontColor, ref excelCellColor,
                         ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            endRow = datum;
            endRow++;
            // Row 5, merged over the same two columns, holds the temperature caption.
            cellAddress = ExcelCellBase.GetAddress(5, datum,
                                                   5, endRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10.0F, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                         ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            endRow = datum;
            cellAddress = ExcelCellBase.GetAddress(6, endRow);
            SetExcelText(ws, cellAddress, 10.0F, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                         ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // GetAddress takes (row, column), so endRow here is the block's first column, datum;
            // the setting and measure caption columns are the ones narrowed.
            ws.Column(endRow).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, endRow + 1);
            SetExcelText(ws, cellAddress, 10.0F, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                         ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(endRow + 1).Width = 6.63;

            endRow = datum + 1;
            // A medium border boxes the whole block over both columns, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last record row. The four addresses
            // are its corners.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, endRow),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow),
                                ExcelBorderStyle.Medium
                                );

            endRow = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(5, datum,
                                                   6, endRow);

            // Medium lines above and below rows 5–6 separate the caption area from the title and
            // from the data.
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            endRow = datum;
            cellAddress = ExcelCellBase.GetAddress(5, endRow,
                                                   6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            // A thin right edge on column datum, from row 5 to the last record row, draws the
            // divider between setting and measure.
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar turns datum + 1 into a char, which converts back to int on
            // assignment, so endRow is datum + 1 again.
            endRow = Convert.ToChar(datum + 1);
            // For N records, thin lines go under rows 7 through 5 + N, one fewer than the record
            // count, because the last record row's bottom edge is already part of the medium box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(7 + i, datum,
                                                       7 + i, endRow);

                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        private void ExcelPrintDataFor201UC_DW_TankControl_V100Daily(ExcelWorksheet ws, int datum,
                                                                     Dictionary<ushort, LogValue[]> logValues)
        {
            // Returns without writing on a null sheet or log, which leaves the frame empty.
            if (ws == null) return;
            if (logValues == null) return;

            int endRow;
            string cellAddress = string.Empty;

            // Despite its name, endRow here is the measure column, datum + 1.
            endRow = datum;
            endRow++;

            if (logValues.ContainsKey(261))
            {
                LogValue[] v = null;
                if (logValues.TryGetValue(261, out v))
                {
                    if (v != null)
                    {
                        // v must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter
                        // array throws, and ExcelPrintData catches it. Record i goes to row 7 + i,
                        // with guide under setting in column datum and avg under measure in column
                        // datum + 1. Slots whose bSet is false stay blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (v[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, cellAddress, 8.0F, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, v[i].guide);
                                cellAddress = ExcelCellBase.GetAddress(7 + i, endRow);
                                SetExcelText(ws, cellAddress, 8.0F, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, v[i].avg);
                            }
                        }
                    }
                }
            }
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list gives -1; otherwise the list gets exactly one entry and the result is 1.
            if (items == null) return (-1);

            items.Clear();
            // This entry sits at position 0, the index GetTrendDataItemAddress maps to address
            // 261.
            items.Add(Res2Str("temper"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Every index other than 0 gets 65535, which marks no address.
            ushort address = 65535;
            if (index == 0) address = 261;

            return address;
        }

        ////////////////////////////////////////////////
        // data는 프로토콜 변환기를 통해서 지속적으로 polling하는 데이터 리스트를 리턴하며, 
        // 리턴값이 null인 경우 더이상의 polling할 데이터가 없음
        // 이 함수를 전체 데이터 수를 리턴 하고,
        // GetPollingData(int index)는 실제 polling 패킷 데이터를 리턴한다.
        //
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        // 전송한 명령에 대한 회답이 맞는지, 정보 업데이트를 위한 정상적인 값인지를 확인한다.
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        // 인쇄시 페이지 너비를 리턴한다. 프로토콜별 로그 필드를 배치하기 위한 필요 사이즈 계산에 필요함
        public int GetPrintPageWidth()
        {
            // Matches PrintLogData's layout: the temperature caption spans 100, and the setting
            // and measure columns take 50 each.
            return (100);
        }

        // 로그 데이터를 출력하기 위한 작업으로 어떤 사항인지는 예제를 참조하길 바람
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues,
                                 int leftOffset, int PageNo)
        {
            // Vertical trace: the name band runs 70–100, the temperature caption 100–120, the
            // setting and measure captions 120–140, and records start at 140.
            int topOffset = 70;
            int w = GetPrintPageWidth();

            // controller 이름을 출력하고, 날짜/시간에 대한 제목 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, w, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Only address 261 is printed, starting at topOffset 140 below the two captions.
            PrintLogDataItem(g, 261, logValues, leftOffset, topOffset, true, PageNo);
        }

        // DetailView 를 만들어서 리턴한다. 예제프로젝트 xprotocolsample.cs 참조
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called here, so callers receive a view that is already initialized.
            BaseDetailView detailView = new DV_UCDWTankWaterLevelControlV100(controller, controller.Name);
            detailView.InitializeUI();
            return (detailView);
        }

        // ControllerItem 를 만들어서 리턴한다.
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" placeholders stay until UpdateUIForControllerItem replaces both
            // temperature values with packet data.
            return(new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("set_temp"), "-0℃", "", "", "", "-", 2, false, false, false));
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The reset is left entirely to the item; the controller is not used.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Values arrive high byte first, packet[125] high and packet[126] low, and are swapped
            // into a low-first buffer for BitConverter on a little-endian machine. Example: 0x00,
            // 0xFD gives 253, shown as "25.3℃"; 0xFF, 0x9C gives -100, shown as "-10.0℃", because
            // Int16 keeps the sign.
            short value;
            byte[] _shortData = new byte[2];
            _shortData[0] = packet[126];
            _shortData[1] = packet[125];
            value = BitConverter.ToInt16(_shortData, 0);
            item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));

            // The second value comes from byte 5 (high) and byte 6 (low), with the same tenths
            // scaling.
            _shortData[0] = packet[6];
            _shortData[1] = packet[5];
            value = BitConverter.ToInt16(_shortData, 0);
            item.Value2Current = string.Format("{0:F1}℃", (value * 0.1));

            // Running and warning come from controller state, not from this packet; IsConnected is
            // set true because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        // 층별도에 표시되는 표신기 중 .md 이하 형식의 Floor Plan Panel 처리는 정형화되어 처리된다. 아래의 processPanel을 변경하지 말것.
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Every floor-plan update goes through the shared BaseFPPProcess instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the bit change through XProtocolManager with address 249, 1 and the requested
            // state; "Run" and "Stop" are the texts passed for its two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 1, bRun, "Run", "Stop");
        }

        // 제어기 표준시간 업데이트
        public void SetClock(Controller controller)
        {
            try
            {
                // DateTime.Now is read once, so all seven fields come from the same instant even
                // though they are sent as separate commands.
                DateTime dt = DateTime.Now;
                byte[] polling_data;

                // 초
                polling_data = MakePollingData(controller.ID, 6, 256, (ushort)dt.Second);
                // A null packet stops the sequence. Commands queued before it stay queued, so the
                // controller can receive a partial clock update.
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 분
                polling_data = MakePollingData(controller.ID, 6, 255, (ushort)dt.Minute);
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 시
                polling_data = MakePollingData(controller.ID, 6, 254, (ushort)dt.Hour);
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 요일
                ushort day = 0;
                // Weekdays are numbered Sunday 1 through Saturday 7, which is DayOfWeek plus one;
                // Monday gives 2.
                if (dt.DayOfWeek == DayOfWeek.Monday) day = 2;
                else if (dt.DayOfWeek == DayOfWeek.Tuesday) day = 3;
                else if (dt.DayOfWeek == DayOfWeek.Wednesday) day = 4;
                else if (dt.DayOfWeek == DayOfWeek.Thursday) day = 5;
                else if (dt.DayOfWeek == DayOfWeek.Friday) day = 6;
                else if (dt.DayOfWeek == DayOfWeek.Saturday) day = 7;
                else if (dt.DayOfWeek == DayOfWeek.Sunday) day = 1;
                polling_data = MakePollingData(controller.ID, 6, 257, day);
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 일
                polling_data = MakePollingData(controller.ID, 6, 258, (ushort)dt.Day);
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 월
                polling_data = MakePollingData(controller.ID, 6, 259, (ushort)dt.Month);
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);

                // 년
                polling_data = MakePollingData(controller.ID, 6, 260, (ushort)(dt.Year - 2000));
                if (polling_data == null) return;
                XProtocolManager.Instance().SetCommandForController(controller, polling_data, polling_data.Length);
            }
            catch (Exception)
            {
            }
        }

        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            // Returns a new DefaultFloorPlanPanel2 on every call; nothing is cached.
            return new DefaultFloorPlanPanel2();
        }
    }
}
