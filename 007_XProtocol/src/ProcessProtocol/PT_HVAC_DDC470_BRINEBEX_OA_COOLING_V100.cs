using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Drawing;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// This is a protocol handler for one controller type. The layout of every report, print and
    /// screen follows the order of _mi, so reordering items changes columns everywhere.
    /// </summary>
    class PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// volatile together with the second null check under the lock makes sure only one instance
        /// is ever created, even when first called from several threads at once.
        /// </summary>
        private static volatile PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100();
                }
            }

            return _instance;
        }
        #endregion

        private PT_HVAC_DDC470_BRINEBEX_OA_COOLING_V100()
        {
            #region 폴링리스트
            _polling = new List<PollingItem>();
            // The two reads together cover registers 200 through 331 with no gap, which is why
            // every register lookup in this class uses address minus 200 as its offset.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 32 });
            #endregion

            #region 집계표 항목
            _mi = new List<MeasurementItem>();
            // The raw register value is scaled by Multiply, so a raw 253 reads as 25.3 ℃.
            _mi.Add(new MeasurementItem() { Address = 225, Name = "외기온도", Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 223, Name = "제어온도", Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 224, Name = "제어습도", Unit = "%", Multiply = 0.1 });
            #endregion
        }


        /// <summary>
        /// 제어기의 리모콘 변경에 대한 값을 문자열 목록으로 반환하는 메소드.
        /// </summary>
        /// <param name="controller">제어기 정보.</param>
        /// <param name="itemName">리모콘 항목명.</param>
        /// <param name="itemUnit">리모콘 항목 단위.</param>
        /// <param name="address">리모콘 항목 주소.</param>
        /// <param name="value">리모콘 항목값.</param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // 리모콘 알람 메시지
            string alarmMsg = string.Empty;

            switch (address)
            { 
                case 253:   // 외기 유량제어 출력값1
                case 254:   // 외기 유량제어 출력값2
                case 255:   // 외기 유량제어 출력값3
                case 269:   // 냉각기 공급온도 제어 설정온도1
                case 270:   // 냉각기 공급온도 제어 출력값1
                case 275:   // 습도 제어 설정값2
                case 276:   // 습도 제어 출력값2
                    if (value == 0)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        alarmMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 287:   // 유량제어 바틀넥 최소값
                case 288:   // 냉각기 공급온도 바틀넥 최소값
                    // For these items -20.1 is the value that means "unused", not 0. Any other
                    // value is printed with its unit.
                    if (value == -20.1d)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        alarmMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 289:   // 제습 바턀넥 최소값
                case 290:   // 가습 바틀넥 최소값
                    // For these items -0.1 marks "unused".
                    if (value == -0.1d)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        alarmMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 246:   // 유량제어 P_gain
                case 247:   // 유량제어 I_Time
                case 248:   // 냉각기 공급온도 제어 P_gain
                case 249:   // 냉각기 공급온도 제어 I_Time
                case 251:   // 유량제어 기준순환속도
                case 256:   // 냉각기 공급온도 제어 설정온도2
                case 257:   // 냉각기 공급온도 제어 설정온도3
                case 292:   // 제습, 가습 기준풍량
                case 300:   // 습도 제어 P_gain
                case 301:   // 습도 제어 I_time
                case 302:   // 제습시 설정값 부족 I_time
                case 303:   // 제습시 온도 불만족 I_time
                case 304:   // 가습시 설정값 부족 I_time
                case 305:   // 가습시 온도 불만족 I_time
                case 306:   // 제습변위
                case 307:   // 가습변위
                case 326:   // 송풍기 속도제어 P_Gain
                case 327:   // 송풍기 속도제어 I_Time
                case 328:   // 송풍기 속도제어 OverShoot 상수
                case 329:   // 송풍기 속도제어 OverShoot 명령 출력 상수
                    alarmMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 250:   // 유량제어 수동/자동
                    // Only 0 and 1 produce a message. Any other value leaves alarmMsg empty.
                    if (value == 0.0d)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1.0d)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 291:   // 제습, 가습 기준풍량 제어 유무
                case 296:   // 제습, 가습,자동/최대/최소 
                case 297:   // 가습 방식 선택 
                case 298:   // 송풍기1 자동,수동
                case 299:   // 송풍기2 자동,수동
                    if (value == 0)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        alarmMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 252:   // 유량제어 기준최저점 바이패스 %
                case 258:   // 냉각기 공급온도 제어 편차 %
                case 259:   // 냉각기 공급온도 제어 지체증가 %
                case 260:   // 유량 급락 편차
                case 261:   // 냉각기 공급온도 급락 편차
                case 262:   // 냉각기 공급온도 개폐 편차
                case 263:   // 냉각기 공급온도 개폐 지체증가 %
                case 264:   // 유량 Gain 지체증가 %
                case 265:   // 냉각기 공급온도 제습gain 지체증가 %
                case 266:   // 바틀넥주변 GAIN 감쇄 %
                case 267:   // OFFSET 주변 GAIN 감쇄 %
                case 268:   // 바틀넥주변 불감대 설정 Check Data
                case 271:   // 외기 동결방지 고온 %
                case 272:   // 외기 동결방지 저온 %
                case 273:   // 실내 동결방지 고온 ℃
                case 274:   // 실내 동결방지 저온 ℃
                case 277:   // 습도 제어 gain 보정 %
                case 278:   // 습도 설정값 1차 한계절편 %
                case 279:   // 설정값 경사 %
                case 280:   // 습도 설정값 2차 한계절편 %
                case 281:   // 습도 설정점 low offset %
                case 282:   // 습도 한계 edge %
                case 283:   // 습도 한계 edge 오차 %
                case 284:   // 송풍기 제어 low edge
                case 285:   // 송풍기 제어 high edge
                case 286:   // edge 오차
                case 293:   // 설정값 보상 저습 %
                case 294:   // 설정값 보상 고습 %
                case 295:   // 설정값 경사계수 %
                    // These addresses deliberately produce no message, and neither does any
                    // address that is not listed, so callers get an empty string.
                    break;


            }
            return alarmMsg;
        }


        /// <summary>
        /// 제어기의 접점 입력 정보를 확인 및 문자열 형태로 반환하는 메소드.
        /// </summary>
        /// <param name="controller">제어기 정보.</param>
        /// <param name="data">수신받은 접점을 포함한 데이터.</param>
        /// <param name="items">접점 정보가 포함된 문자열 목록.</param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1. Otherwise the list is cleared first, so the count returned
            // covers only this packet.
            if (items == null)
                return -1;

            items.Clear();

            // Register 243 holds the contact inputs. Each set bit adds an entry keyed by a fixed
            // number, so the keys stay stable even when other bits are clear.
            int address = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if ((address & 0x0001) > 0)
                items.Add(0, "AI1");

            if (((address >> 1) & 0x01) > 0)
                items.Add(1, "AI2");

            if (((address >> 2) & 0x01) > 0)
                items.Add(2, "AI3");

            if (((address >> 3) & 0x01) > 0)
                items.Add(3, "AI4");

            if (((address >> 4) & 0x01) > 0)
                items.Add(4, "팬1");

            if (((address >> 5) & 0x01) > 0)
                items.Add(5, "팬2");

            if (((address >> 8) & 0x01) > 0)
                items.Add(6, "저온");

            if (((address >> 9) & 0x01) > 0)
                items.Add(7, "고온");

            if (((address >> 10) & 0x01) > 0)
                items.Add(8, "저습");

            if (((address >> 11) & 0x01) > 0)
                items.Add(9, "고습");

            // Register 244 holds the sensor and sensor-communication contacts, keyed from 10
            // (0x0A) upward.
            address = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((address & 0x0001) > 0)
                items.Add(0x000A, "센서1통신");

            if (((address >> 1) & 0x01) > 0)
                items.Add(0x000B, "센서1");

            if (((address >> 2) & 0x01) > 0)
                items.Add(0x000C, "센서2통신");

            if (((address >> 3) & 0x01) > 0)
                items.Add(0x000D, "센서2");

            if (((address >> 4) & 0x01) > 0)
                items.Add(0x000E, "센서3통신");

            if (((address >> 5) & 0x01) > 0)
                items.Add(0x000F, "센서3");

            if (((address >> 6) & 0x01) > 0)
                items.Add(0x0010, "센서4통신");

            if (((address >> 7) & 0x01) > 0)
                items.Add(0x0011, "센서4");

            return items.Count();
        }


        /// <summary>
        /// 제어기의 동작/정지 상태를 확인하는 메소드.
        /// 주소 245, Data1 의 bit 2를 확인
        /// State 0, 1 : Off, On
        /// </summary>
        /// <param name="controller">제어기 정보.</param>
        /// <param name="data">수신받은 데이터.</param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The state is read from the low byte of register 245, which sits at position + 1.
            int address = CalAddress.mGetConverterAddressPos(245);

            if ((data[address + 1] & 0x02) > 0)
                return true;

            return false;
        }


        /// <summary>
        /// 제어기 경보 상태를 확인하는 메소드.
        /// 243 접점입력
        /// </summary>
        /// <param name="controller">제어기 정보.</param>
        /// <param name="data">수신받은 데이터.</param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(243);

            // These four bytes are registers 243 and 244 together. Any nonzero bit in either one
            // counts as a warning.
            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;

            return false;
        }


        /// <summary>
        /// 수신한 운전값을 트랜드 리스트에 누적하는 메소드
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int i = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // A conditional item is logged only while the register at UseAddress equals
                    // UseValue. The index i still advances, so trend slots stay aligned with the
                    // positions in _mi.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, i);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, i);
                }
                i++;
            }
        }


        /// <summary>
        /// 저장된 제어기의 통계 데이터(DataTable)를 반환하는 메소드
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                // The setting value is scaled by a fixed 0.1, whatever the item's own Multiply is.
                StatTrendData(controller, items, 
                    item.Address, i, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0d, item.UseSettingValue);
                i++;
            }

            // The buffer is cleared only after every item has been summarised, and the logging
            // start time is reset so that the next summary covers a fresh period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }


        /// <summary>
        /// DataRow의 내용을 워크시트에 입력하는 메소드
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Excel 로깅 시 일보 출력 레이아웃을 그리는 메소드
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int toCol = 0;
            string ra = string.Empty;
            int lineSum = 0;
            
            foreach (MeasurementItem item in _mi)
            {
                lineSum += item.UseSettingValue ? 2 : 1;
            }
            // lineSum counts this controller's columns minus one, so datum + lineSum is the last
            // column. With the three items here and no setting values it is 3 - 1 = 2.
            lineSum--;   // 항목의 merge 영역에서 다시 뺌.

            #region 상단 행

            toCol = datum + lineSum;
            ra = ExcelCellBase.GetAddress(4, datum, 4, toCol);
            ws.Cells[ra].Merge = true;
            this.SetExcelText(ws, ra, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            toCol = datum;
            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting value spans two header columns. The pre-increment moves
                // toCol onto the second column before the merge is made.
                ra = ExcelCellBase.GetAddress(5, toCol, 5, item.UseSettingValue ? ++toCol : toCol);
                ws.Cells[ra].Merge = true;
                this.SetExcelText(ws, ra, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++toCol;
            }

            toCol = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Row 6 puts "setting" before "measure" for an item with a setting value. The
                    // column order must match ExcelPrintDataForDaily and ExcelExportTemplate.
                    ra = ExcelCellBase.GetAddress(6, toCol);
                    this.SetExcelText(ws, ra, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(toCol).Width = 9f;
                    ++toCol;
                }
                ra = ExcelCellBase.GetAddress(6, toCol);
                this.SetExcelText(ws, ra, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(toCol).Width = 9f;
                ++toCol;
            }

            #endregion

            #region 기본 테두리
            toCol = datum + lineSum;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, toCol),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, toCol), ExcelBorderStyle.Thin);

            toCol = datum + lineSum;
            ra = ExcelCellBase.GetAddress(5, datum, 5, toCol);
            ws.Cells[ra].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[ra].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            toCol = datum;
            toCol += lineSum;
            ra = ExcelCellBase.GetAddress(6, datum, 6, toCol);
            ws.Cells[ra].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            toCol = datum;
            ra = ExcelCellBase.GetAddress(6, toCol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, toCol);
            ws.Cells[ra].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left lets each step land on the item's last column, where its
            // right border is drawn.
            toCol = datum-1;
            
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    toCol += 2;
                else
                    toCol++;

                ra = ExcelCellBase.GetAddress(5, toCol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, toCol);
                ws.Cells[ra].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[ra].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            toCol = datum + lineSum;
            // Data rows begin at row 7. Dotted separators go under every record except the last,
            // whose edge comes from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                ra = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, toCol);
                ws.Cells[ra].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }


        /// <summary>
        /// 일보출력데이터
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                // datum is a local copy here, so advancing it moves to each item's columns without
                // changing the caller's value.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }


        /// <summary>
        /// 엑셀 출력에 사용될 Trend 그룹 템플릿을 만드는 메소드
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            ExcelDraw.ExcelTrenditems items = null;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    items = new ExcelDraw.ExcelTrenditems(item.Name,
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    items = new ExcelDraw.ExcelTrenditems(item.Name,
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }


        /// <summary>
        /// 트렌드 리스트의 항목 문자열을 구하는 메소드
        /// </summary>
        /// <param name="items">리스트 항목을 저장할 문자열 리스트.</param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }


        /// <summary>
        /// 트렌드 리스트 항목 주소
        /// </summary>
        /// <param name="index">Trend의 index.</param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }


        /// <summary>
        /// 폴링 갯수
        /// </summary>
        public int GetPollingDataCount()
        {
            // A single poll reports -1 rather than 1. Callers receive the count only when there
            // are two or more polls.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }


        /// <summary>
        /// index : 폴링 인덱스
        /// 폴링 패킷 생성
        /// </summary>
        /// <param name="index">폴링 패킷 인덱스.</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // An index outside the list returns null, and no packet is built.
            if (index < _polling.Count)
                return MakePollingData(id, 
                    _polling[index].Function, 
                    _polling[index].StartAddress, 
                    _polling[index].Quantity);

            return null;
        }


        /// <summary>
        /// 응답 패킷 처리, 한 싸이클이 추가되면 true를 반환
        /// </summary>
        /// <param name="packet">수신받은 패킷.</param>
        /// <param name="length">패킷 길이.</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A reply to a read of N registers is a 3-byte header, then 2 bytes per register, then
            // a 2-byte CRC, so the first poll (100 registers) must be 205 bytes long and the
            // second (32 registers) 69 bytes. DataBufferingCount selects which poll the reply
            // answers, so it must stay within the range of _polling.
            int nResultLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered with its header, minus only the trailing 2-byte CRC.
                // Any length mismatch discards the whole cycle, so a partial buffer is never
                // completed by a later reply.
                if (length == nResultLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == nResultLength)
                {
                    // Later replies skip their 3-byte header so their register data follows the
                    // first block directly. Only a correctly sized second reply reports a finished
                    // cycle.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }


        /// <summary>
        /// 인쇄출력물의 페이지 너비를 구하는 메소드
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            int width = 0;

            // The width is 50 per measured column and 100 for an item that also has a setting
            // column. The three items here give 150.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }


        /// <summary>
        /// 스태틱 상세 출력으로 제어기 이름과 측정항목 헤더를 그림.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetX = 0;
            int offsetY = 70;
            int headerWidth = GetPrintPageWidth();
            int headerItemMinWidth = 50;
            // Widths here must match GetPrintPageWidth, or the title rectangle will not line up
            // with the item headers.
            int headerItemMaxWidth = headerItemMinWidth * 2;

            int headerItemHeight = 20;
            int headerItemTitleHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetY, headerWidth, headerItemTitleHeight, mSFAlignmentCenter);
            offsetY += headerItemTitleHeight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetX, offsetY, headerItemMaxWidth, headerItemHeight, mSFAlignmentCenter);
                    offsetX += headerItemMaxWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetX, offsetY, headerItemMinWidth, headerItemHeight, mSFAlignmentCenter);
                    offsetX += headerItemMinWidth;
                }
            }
            offsetY += headerItemHeight;

            offsetX = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetX, offsetY, headerItemMinWidth, headerItemHeight, mSFAlignmentCenter);
                    offsetX += headerItemMinWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, headerItemMinWidth, headerItemHeight, mSFAlignmentCenter);
                    offsetX += headerItemMinWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, headerItemMinWidth, headerItemHeight, mSFAlignmentCenter);
                    offsetX += headerItemMinWidth;
                }
            }
            offsetY += headerItemHeight;

            int startY = offsetY;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset itself is moved forward, because PrintLogDataItem takes the start of
                // each item's column block.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, offsetY, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += headerItemMaxWidth;
                else
                    leftOffset += headerItemMinWidth;
            }
        }


        /// <summary>
        /// 상세운전 항목을 추가하기.
        /// </summary>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built on each call, and its UI is initialised before it is
            // returned.
            BaseDetailView view = new DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100(controller);
            view.InitializeUI();
            return view;
        }


        /// <summary>
        /// 모니터링 화면에서 동, 호에 표시될 항목을 구성하기.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                "외기운전조건", "", "외기온도", "", 
                "제어온습도", "",
                "", "", 3, false, false, false);
        }


        /// <summary>
        /// 응답이 없을 때 item을 초기화 하는 메소드
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On no reply the item's values are reset so that stale readings are not shown.
            item.InitDataForNoReply();
        }


        /// <summary>
        /// 폴링 결과 업데이트
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            // Register 245 is read as a signed value. Bit 2 selects the running or standby text
            // here.
            int address = CalAddress.mGetConverterAddrToInt16(packet, 245);
            item.Value1Current = ((address >> 2) & 0x0001) > 0 ? "운전" : "대기";
            // Temperatures are read as signed 16-bit values, so readings below zero keep their
            // sign. A raw -35 shows as -3.5℃.
            value = CalAddress.mGetConverterAddrToInt16(packet, 225);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 223);
            short value2 = CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value3Current = string.Format("{0:F1}℃ / {1:F1}%", value * 0.1, value2 * 0.1);


            // Only the first three values are shown for this controller type.
            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = false;
            item.ShowDefrosting = false;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            
        }


        /// <summary>
        /// 평면도 화면에 업데이트 하는 메소드.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }


        /// <summary>
        /// 제어기의 가동/정지를 제어하는 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop toggle bit 1 of register 245.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 1, bRun, "Run", "Stop");
        }


        /// <summary>
        /// 제어기의 시계를 맞춤. 컨트롤러에 따라 오픈해야 하는 주소가 다를 수 있음.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
            DateTime currentTime = DateTime.Now;
            // Six registers are written starting at 200, in this order: hour, minute, second, day,
            // month, and year minus 2000, so a four-digit year is sent as two digits.
            byte[] pData = GetFC16Packet(controller.ID, 200,
                new int[] { currentTime.Hour, currentTime.Minute, currentTime.Second, currentTime.Day, currentTime.Month, currentTime.Year - 2000 });

            // No command is queued if the packet could not be built.
            if (pData == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, pData, pData.Length);
        }
    }
}
