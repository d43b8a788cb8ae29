/*
 * Handles an eight-channel temperature/humidity board as a lazily created singleton. It turns
 * controller status bytes into alarm texts, running and warning flags and per-channel display
 * strings, gathers per-channel trend statistics, and writes logged averages to Excel sheets and
 * printed pages. Every method that labels a channel reads the eight sensor names from the
 * controller's additional_List entry "MC8PT", so InitAdditionalData or SetAdditionalData must fill
 * that entry before those methods run. Trend data flows from TrendDataLogging, which accumulates
 * samples in controller.loggingDataForStatus, to SummaryTrendData, which emits one item per
 * sampled channel and clears the buffer. Channel i maps to address 222 + i throughout: the
 * summary, the Excel and print routines, and GetTrendDataItemAddress all use that address.
 */
namespace XProtocol.ProcessProtocol
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Common;
  using Util;
  using System.Drawing;
  using XControls;
  using XProtocol.DetailView;
  using XProtocol.FPContainer;
  using XProtocol.FPPProcess;
  using Newtonsoft.Json.Linq;
  using System.Runtime.CompilerServices;
  using OfficeOpenXml;
  using OfficeOpenXml.Style;

  /// <summary>
  /// 온습도 표시형 8ch
  /// </summary>
  public class PT_THObserveBoard_V101 : BaseProcessProtocolData, IProcessProtocolData
  {
    /// <summary>
    /// The single shared instance is volatile so that the unlocked null check in Instance sees a
    /// fully constructed object.
    /// </summary>
    private static volatile PT_THObserveBoard_V101 _instance = null;
    private static object syncRoot = new object();

    /// <summary>
    /// 인스턴스 생성
    /// </summary>
    /// <returns></returns>
    public static PT_THObserveBoard_V101 Instance()
    {
      // This is double-checked locking. Once the instance exists, the outer check skips the lock.
      // The inner check under syncRoot stops two threads that both saw null from creating two
      // instances.
      if (_instance == null)
      {
        lock (syncRoot)
        {
          if (_instance == null)
            _instance = new PT_THObserveBoard_V101();
        }
      }

      return _instance;
    }

    /// <summary>
    /// 경고 문자열 반환
    /// </summary>
    /// <param name="controller"> controller </param>
    /// <param name="address"> controller address </param>
    /// <param name="value"> value </param>
    /// <returns> 경고 문자열 </returns>
    public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
    {
      // Addresses outside the listed groups return this empty string, and so do values with no
      // matching text in the 272–279 group.
      string s = string.Empty;
      switch (address)
      {
        // For 248–249, zero is shown as the "unused" resource text. Any other value is shown with
        // itemUnit appended, e.g. 5 with unit "s" gives "itemName <changed> : 5s".
        case 248:
        case 249:
          if (value == 0)
            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else
            s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // For 250–257, zero produces a fixed literal Korean text instead of a Res2Str lookup.
        // Other values are formatted as in the 248–249 group.
        case 250:
        case 251:
        case 252:
        case 253:
        case 254:
        case 255:
        case 256:
        case 257:
          if (value == 0)
            s = string.Format("{0} 변경 : 지연없음", itemName);
          else
            s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // 272–279 is a three-way selector: 0 gives "unused", 1 gives "temper" and 2 gives "humi"
        // resource texts. Any other value leaves s empty. For example, address 273 with value 2
        // yields "itemName <changed> : <humi>".
        case 272:
        case 273:
        case 274:
        case 275:
        case 276:
        case 277:
        case 278:
        case 279:
          if (value == 0)
            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else if (value == 1)
            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
          else if (value == 2)
            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
          break;
        // 280–303 always show the raw value followed by the unit; zero has no special case here.
        case 280:
        case 281:
        case 282:
        case 283:
        case 284:
        case 285:
        case 286:
        case 287:
        case 288:
        case 289:
        case 290:
        case 291:
        case 292:
        case 293:
        case 294:
        case 295:
        case 296:
        case 297:
        case 298:
        case 299:
        case 300:
        case 301:
        case 302:
        case 303:
          s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // 304–319 treat a value exactly equal to -100.1 as "unused". Any other value, including 0,
        // prints as a number with its unit.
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
        case 319:
          if (value == -100.1)
            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else
            s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;

        default:
          break;
      }

      return s;
    }

    /// <summary>
    /// 주의/경고 항목 확인
    /// </summary>
    /// <param name="controller"> controller </param>
    /// <param name="data"> data </param>
    /// <param name="items"> 주의/경고 항목 식별자(key:주의/경고 항목 인덱스 value:문자열) </param>
    /// <returns></returns>
    public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
    {
      // A null list returns -1 and nothing else happens. Otherwise items is cleared first, so the
      // Add calls below cannot collide with keys left from a previous call.
      if (items == null) return -1;
      items.Clear();

      // The cast needs the Dictionary<string,string> stored by InitAdditionalData or
      // SetAdditionalData. Every alarm text starts with the matching sensor name from it.
      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      // Byte 94 carries the max_alarm flags. Bit n adds key n (0–7) for channel n+1, showing
      // recent_data[22+n] × 0.1, with "%" when recent_data[72+n] is 2 and "℃" otherwise. For
      // example, data[94] = 0x05 adds keys 0 and 2; with recent_data[22] = 253, key 0 reads
      // "S1-name <max_alarm>, 25.3℃".
      ushort index = 93 + 1;

      if ((data[index] & 0x01) > 0)
        items.Add(0, string.Format("{0} {1}, {2:F1}{3}", valueDict["S1"], Res2Str("max_alarm"), controller.recent_data[22 + 0] * 0.1, controller.recent_data[72 + 0] == 2 ? "%" : "℃"));
      if ((data[index] & 0x02) > 0)
        items.Add(1, string.Format("{0} {1}, {2:F1}{3}", valueDict["S2"], Res2Str("max_alarm"), controller.recent_data[22 + 1] * 0.1, controller.recent_data[72 + 1] == 2 ? "%" : "℃"));
      if ((data[index] & 0x04) > 0)
        items.Add(2, string.Format("{0} {1}, {2:F1}{3}", valueDict["S3"], Res2Str("max_alarm"), controller.recent_data[22 + 2] * 0.1, controller.recent_data[72 + 2] == 2 ? "%" : "℃"));
      if ((data[index] & 0x08) > 0)
        items.Add(3, string.Format("{0} {1}, {2:F1}{3}", valueDict["S4"], Res2Str("max_alarm"), controller.recent_data[22 + 3] * 0.1, controller.recent_data[72 + 3] == 2 ? "%" : "℃"));
      if ((data[index] & 0x10) > 0)
        items.Add(4, string.Format("{0} {1}, {2:F1}{3}", valueDict["S5"], Res2Str("max_alarm"), controller.recent_data[22 + 4] * 0.1, controller.recent_data[72 + 4] == 2 ? "%" : "℃"));
      if ((data[index] & 0x20) > 0)
        items.Add(5, string.Format("{0} {1}, {2:F1}{3}", valueDict["S6"], Res2Str("max_alarm"), controller.recent_data[22 + 5] * 0.1, controller.recent_data[72 + 5] == 2 ? "%" : "℃"));
      if ((data[index] & 0x40) > 0)
        items.Add(6, string.Format("{0} {1}, {2:F1}{3}", valueDict["S7"], Res2Str("max_alarm"), controller.recent_data[22 + 6] * 0.1, controller.recent_data[72 + 6] == 2 ? "%" : "℃"));
      if ((data[index] & 0x80) > 0)
        items.Add(7, string.Format("{0} {1}, {2:F1}{3}", valueDict["S8"], Res2Str("max_alarm"), controller.recent_data[22 + 7] * 0.1, controller.recent_data[72 + 7] == 2 ? "%" : "℃"));

      // Byte 93 holds the min_alarm flags with the same bit layout, mapped to keys 8–15 (channel
      // n+1 gives key 8+n). A channel's max and min alarms therefore never share a key.
      index = 93;
      if ((data[index] & 0x01) > 0)
        items.Add(8, string.Format("{0} {1}, {2:F1}{3}", valueDict["S1"], Res2Str("min_alarm"), controller.recent_data[22 + 0] * 0.1, controller.recent_data[72 + 0] == 2 ? "%" : "℃"));
      if ((data[index] & 0x02) > 0)
        items.Add(9, string.Format("{0} {1}, {2:F1}{3}", valueDict["S2"], Res2Str("min_alarm"), controller.recent_data[22 + 1] * 0.1, controller.recent_data[72 + 1] == 2 ? "%" : "℃"));
      if ((data[index] & 0x04) > 0)
        items.Add(10, string.Format("{0} {1}, {2:F1}{3}", valueDict["S3"], Res2Str("min_alarm"), controller.recent_data[22 + 2] * 0.1, controller.recent_data[72 + 2] == 2 ? "%" : "℃"));
      if ((data[index] & 0x08) > 0)
        items.Add(11, string.Format("{0} {1}, {2:F1}{3}", valueDict["S4"], Res2Str("min_alarm"), controller.recent_data[22 + 3] * 0.1, controller.recent_data[72 + 3] == 2 ? "%" : "℃"));
      if ((data[index] & 0x10) > 0)
        items.Add(12, string.Format("{0} {1}, {2:F1}{3}", valueDict["S5"], Res2Str("min_alarm"), controller.recent_data[22 + 4] * 0.1, controller.recent_data[72 + 4] == 2 ? "%" : "℃"));
      if ((data[index] & 0x20) > 0)
        items.Add(13, string.Format("{0} {1}, {2:F1}{3}", valueDict["S6"], Res2Str("min_alarm"), controller.recent_data[22 + 5] * 0.1, controller.recent_data[72 + 5] == 2 ? "%" : "℃"));
      if ((data[index] & 0x40) > 0)
        items.Add(14, string.Format("{0} {1}, {2:F1}{3}", valueDict["S7"], Res2Str("min_alarm"), controller.recent_data[22 + 6] * 0.1, controller.recent_data[72 + 6] == 2 ? "%" : "℃"));
      if ((data[index] & 0x80) > 0)
        items.Add(15, string.Format("{0} {1}, {2:F1}{3}", valueDict["S8"], Res2Str("min_alarm"), controller.recent_data[22 + 7] * 0.1, controller.recent_data[72 + 7] == 2 ? "%" : "℃"));

      // Byte 96 holds the per-channel sensor_alarm flags as keys 16–23, and these texts carry no
      // reading. UpdateUIForControllerItem tests the same byte to show "-" for that channel.
      index = 95 + 1;
      if ((data[index] & 0x01) > 0)
          items.Add(16, string.Format("{0} {1}", valueDict["S1"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x02) > 0)
          items.Add(17, string.Format("{0} {1}", valueDict["S2"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x04) > 0)
          items.Add(18, string.Format("{0} {1}", valueDict["S3"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x08) > 0)
          items.Add(19, string.Format("{0} {1}", valueDict["S4"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x10) > 0)
          items.Add(20, string.Format("{0} {1}", valueDict["S5"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x20) > 0)
          items.Add(21, string.Format("{0} {1}", valueDict["S6"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x40) > 0)
          items.Add(22, string.Format("{0} {1}", valueDict["S7"], Res2Str("sensor_alarm")));
      if ((data[index] & 0x80) > 0)
          items.Add(23, string.Format("{0} {1}", valueDict["S8"], Res2Str("sensor_alarm")));

      // The result equals the number of set flag bits across the three bytes, from 0 to 24.
      return items.Count();
    }

    /// <summary>
    /// 제어기 운전 확인
    /// </summary>
    /// <param name="controller"> controller </param>
    /// <param name="recent_data"> 상태정보 </param>
    /// <returns> true:운전중 false:정지중 </returns>
    public bool CheckControllerIsRunning(Controller controller, byte[] data)
    {
      // CalAddress maps register 244 to its byte position in data. Only bit 0 of the second byte
      // decides running; this is the same register that RunControl writes.
      int index = CalAddress.mGetConverterAddressPos(244);
      if ((data[index + 1] & 1) > 0) return true;
      return false;
    }

    /// <summary>
    /// 제어기 경고 상태 확인
    /// </summary>
    /// <param name="controller"> controller </param>
    /// <param name="recent_data"> 상태정보 </param>
    /// <returns> true:경고 false:정상 </returns>
    public bool CheckControllerIsWarning(Controller controller, byte[] data)
    {
      int index = CalAddress.mGetConverterAddressPos(245);

      // Any nonzero byte among the four starting at register 245's position counts as a warning;
      // no single bit is inspected.
      if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0)
        return true;
      return false;
    }

    /// <summary>
    /// 온도 추이 로깅
    /// </summary>
    /// <param name="controller"> 제어기 개체 </param>
    public void TrendDataLogging(Controller controller)
    {
      double temp;
      byte mask;

      // This runs once per status update for each channel. The statistics accumulate in
      // controller.loggingDataForStatus until SummaryTrendData reads and clears them.
      for (int i = 0; i < 8; i++)
      {
        mask = (byte)(1 << i);

        // 센서정보가 True이고 동작상태가 "정지"일 때만 Logging을 하되 "정지"가 아닌 상태로 전환이 되면
        // Count를 0으로 초기화 해 버린다.
        if (controller.recent_data[72 + i] > 0 && ((controller.recent_data[46] & mask) == 0))
        {
          // Readings are in tenths, so a raw 253 becomes 25.3.
          temp = controller.recent_data[22 + i] * 0.1;
          // A count of 0 means no sample since the last reset, so the first sample seeds max, min
          // and sum instead of comparing with stale values. For example, 25.3 then 25.1 gives max
          // 25.3, min 25.1, sum 50.4 and count 2.
          if (controller.loggingDataForStatus[i].count == 0)
          {
            controller.loggingDataForStatus[i].max = temp;
            controller.loggingDataForStatus[i].min = temp;
            controller.loggingDataForStatus[i].sum = temp;
          }
          else
          {
            if (temp > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = temp;
            if (temp < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = temp;
            controller.loggingDataForStatus[i].sum += temp;
          }
          controller.loggingDataForStatus[i].count++;
        }
        else
        {
          // Resetting only count is enough: the next qualifying sample takes the seeding branch
          // and overwrites max, min and sum. A run of samples broken by one non-qualifying update
          // therefore starts over.
          controller.loggingDataForStatus[i].count = 0;
        }
      }
    }

    /// <summary>
    /// 온도 추이 데이터 요약
    /// </summary>
    /// <param name="controller"> 제어기 개체 </param>
    /// <returns> 온도 추이 데이터 </returns>
    public TrendLogItems SummaryTrendData(Controller controller)
    {
      double max = 0;
      double min = 0;
      double avg = 0;

      TrendLogItems data = new TrendLogItems(controller);  // log template

      for (int i = 0; i < 8; i++)
      {
        // Channels with no samples are left out, so the result may hold fewer than eight items, or
        // none.
        if (controller.loggingDataForStatus[i].count > 0)
        {
          max = controller.loggingDataForStatus[i].max;
          max = Math.Round(max, 1);
          min = controller.loggingDataForStatus[i].min;
          min = Math.Round(min, 1);
          // The average is sum over count, rounded to one decimal, e.g. 50.4 / 2 = 25.2. The count
          // check above rules out division by zero.
          avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
          avg = Math.Round(avg, 1);

          // Channel i is stored under address 222 + i, the same key the Excel and print routines
          // look up. The last two arguments are always 0 and false here.
          data.AddTrendItem((ushort)(222 + i), max, avg, min, 0, false);
        }
      }

      // Clearing the buffer and restamping first_data_logging_time starts the next summary period
      // at this moment.
      controller.ClearLoggingBuffer();
      controller.first_data_logging_time = DateTime.Now;

      return data;
    }

    /// <summary>
    /// 엑셀 출력
    /// </summary>
    /// <param name="worksheet"> 워크시트 </param>
    /// <param name="location"> 위치 </param>
    /// <param name="controller"> 제어기 </param>
    /// <returns> 처리결과 </returns>
    public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
    {
      try
      {
        // The layout is drawn first and then the values, both anchored at datum. Each channel
        // takes one line, so datum advances by 8 for the next controller's block.
        ExcelBaseLayoutForDaily(worksheet, datum, controller);
        ExcelPrintDataForDaily(worksheet, datum, log);
        datum = datum + 8;
      }
      catch
      {
        // An exception from either step returns false. The increment is then skipped, so the
        // caller's datum stays where this block began.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds the eight channel entries for an Excel trend export. Each pairs a sensor name with
    /// its log address 222–229 and a width of 10, and the group is titled with the controller name.
    /// </summary>
    public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
    {
      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      Common.ExcelDraw.ExcelTrenditems[] d = { new Common.ExcelDraw.ExcelTrenditems(valueDict["S1"], (ushort)222){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S2"], (ushort)223){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S3"], (ushort)224){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S4"], (ushort)225){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S5"], (ushort)226){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S6"], (ushort)227){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S7"], (ushort)228){horizontalWidth = 10},
                                               new Common.ExcelDraw.ExcelTrenditems(valueDict["S8"], (ushort)229){horizontalWidth = 10} };

      Common.ExcelDraw.ExcelTrendGroup c = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, d);

      return c;
    }

    /// <summary>
    /// 엑셀 출력 기준정보
    /// </summary>
    /// <param name="ws"> work sheet </param>
    /// <param name="datum"> 출력 기준 행 </param>
    /// <param name="controller"> controller </param>
    private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Controller controller)
    {
      // With no sheet or no controller, this returns without drawing anything, and ExcelPrintData
      // still reports success.
      if (ws == null) return;
      if (controller == null) return;

      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      int row;
      string cellAddr = string.Empty;

      // Cells are addressed as (position, line). Position 4, spanning lines datum to datum+7, is
      // merged to hold the controller name. Positions 5–6 of each line hold one sensor name, and
      // positions from 7 onward take one value per record.
      row = datum + 7;
      cellAddr = ExcelCellBase.GetAddress(4, datum, 4, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

      // There is one merged name cell per channel, from S1 on line datum to S8 on line datum+7.
      // This matches the datum + i line that ExcelPrintDataForDaily writes for channel i.
      row = datum;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S1"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S2"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S3"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S4"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S5"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S6"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S7"]);

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6, row);
      ws.Cells[cellAddr].Merge = true;
      SetExcelText(ws, cellAddr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, valueDict["S8"]);

      row = datum + 7;
      // A thin outline surrounds the whole block, from position 4 to position 6 +
      // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record position since records start at 7.
      this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

      // Thin Top and Bottom borders cover the sensor-name area at positions 5–6 across all eight
      // lines.
      row = datum + 7;
      cellAddr = ExcelCellBase.GetAddress(5, datum, 6, row);
      ws.Cells[cellAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
      ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

      // Dotted Right borders run across the name and record area on lines datum through datum+6.
      row = datum;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      row++;
      cellAddr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
      ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      // cols is the char whose code is datum + 7. Passed to GetAddress it converts back to that
      // int, so each range ends on the last channel line.
      char cols = System.Convert.ToChar(datum + 7);
      // Every record position except the last gets a dotted Bottom border spanning all eight
      // lines.
      for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
      {
        cellAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, cols);
        ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
      }

    }

    /// <summary>
    /// 엑셀 데이터 출력
    /// </summary>
    /// <param name="ws"> work sheet </param>
    /// <param name="datum"></param>
    /// <param name="logValues"></param>
    private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
    {
      // Without a sheet or a log dictionary, the block keeps only its layout.
      if (ws == null) return;
      if (logValues == null) return;

      int row;
      string cellAddr = string.Empty;

      for (int i = 0; i < 8; i++)
      {
        // Channel i writes to line datum + i using its log address 222 + i. A channel with no
        // entry or a null array is skipped.
        row = datum + i;
        ushort addr = (ushort)(222 + i);
        if (logValues.ContainsKey(addr) == true)
        {
          LogValue[] logItems = null;

          if (logValues.TryGetValue(addr, out logItems) == true)
          {
            if (logItems != null)
            {
              // logItems is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT, so each array must be
              // at least that long. Record k goes to position k + 7, and only slots with bSet are
              // written, leaving the others blank.
              for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
              {
                if (logItems[k].bSet == true)
                {
                  cellAddr = ExcelCellBase.GetAddress(k + 7, row);
                  SetExcelText(ws, cellAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[k].avg);
                }
              }
            }
          }
        }

      }
    }

    /// <summary>
    /// Trend 그래프 화면에 표시하기 위해 아이템 목록 구하기
    /// </summary>
    /// <param name="controller"> 제어기 객체 </param>
    /// <param name="items"> 트랜드 그래프 아이템들 </param>
    /// <returns> 항목 개수 </returns>
    public int GetTrendDataItems(Controller controller, List<string> items)
    {
      // A null list returns -1. Otherwise its contents are replaced by the eight sensor names in
      // channel order, and 8 is returned.
      if (items == null) return -1;
      items.Clear();

      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      // The list index is the channel index that GetTrendDataItemAddress turns into an address.
      items.Add(valueDict["S1"]);
      items.Add(valueDict["S2"]);
      items.Add(valueDict["S3"]);
      items.Add(valueDict["S4"]);
      items.Add(valueDict["S5"]);
      items.Add(valueDict["S6"]);
      items.Add(valueDict["S7"]);
      items.Add(valueDict["S8"]);
      return items.Count();
    }

    /// <summary>
    /// trend 그래프 View 화면에 표시하기 위한 항목에 대한 번지 구하기
    /// </summary>
    /// <param name="index"> trend 그래프의 아이템 index </param>
    /// <returns> 항목 번지 </returns>
    public ushort GetTrendDataItemAddress(int index)
    {
      // Any index outside 0–7 returns 0xffff. Otherwise the result is 222 + index, e.g. index 3
      // gives 225.
      ushort address = 0xffff;

      if (index == 0)
      {
        address = 222;
      }
      else if (index == 1)
      {
        address = 223;
      }
      else if (index == 2)
      {
        address = 224;
      }
      else if (index == 3)
      {
        address = 225;
      }
      else if (index == 4)
      {
        address = 226;
      }
      else if (index == 5)
      {
        address = 227;
      }
      else if (index == 6)
      {
        address = 228;
      }
      else if (index == 7)
      {
        address = 229;
      }

      return address;
    }

    /// <summary>
    /// 폴링 횟 수 얻기
    /// </summary>
    /// <returns></returns>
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

    // 출력 상세설정
    public int GetPrintPageWidth()
    {
      // The width of 400 is eight channel columns of 50 each, as laid out by PrintLogData.
      return 400;
    }

    /// <summary>
    /// 로그 출력
    /// </summary>
    /// <param name="g"> 출력 Graphics </param>
    /// <param name="controller"> 컨트롤러 객체 </param>
    /// <param name="logValues"> 로깅값 </param>
    /// <param name="leftOffset"> 출력물 left 여백값 </param>
    /// <param name="PageNo">현재 페이지 NO </param>
    public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
    {
      // Vertical layout: the title at 70 (30 high), sensor names at 100, "measure" captions at 120
      // and values from 140. Column n starts at leftOffset + 50·n.
      int lineOffset = 70;
      int horizontalAreaWidth = this.GetPrintPageWidth();
      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, lineOffset, horizontalAreaWidth, 30, mSFAlignmentCenter);

      lineOffset += 30;

      DrawTextWithRect(valueDict["S1"], g, mNormalFont, leftOffset + (50 * 0), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S2"], g, mNormalFont, leftOffset + (50 * 1), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S3"], g, mNormalFont, leftOffset + (50 * 2), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S4"], g, mNormalFont, leftOffset + (50 * 3), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S5"], g, mNormalFont, leftOffset + (50 * 4), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S6"], g, mNormalFont, leftOffset + (50 * 5), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S7"], g, mNormalFont, leftOffset + (50 * 6), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(valueDict["S8"], g, mNormalFont, leftOffset + (50 * 7), lineOffset, 50, 20, mSFAlignmentCenter);

      lineOffset += 20;

      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 0), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 1), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 2), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 3), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 4), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 5), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 6), lineOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 7), lineOffset, 50, 20, mSFAlignmentCenter);

      lineOffset += 20;

      // Every column restarts at the same top line and only leftOffset moves, so channel 3's
      // column starts at the original leftOffset + 150.
      int lineOffset2 = lineOffset;
      for (int i = 0; i < 8; i++)
      {
        lineOffset = lineOffset2;

        ushort addr = (ushort)(222 + i);
        // PrintLogDataItem receives channel i's address 222 + i, the shared top line and this
        // column's left edge.
        PrintLogDataItem(g, addr, logValues, leftOffset, lineOffset, false, PageNo);

        leftOffset += (50 * 1);
      }
    }

    /// <summary>
    /// 해당 제어기에 대한 Detail View 반환
    /// </summary>
    /// <param name="controller"> controller </param>
    public BaseDetailView GetDetailView(Controller controller)
    {
      // The view is initialized here, so callers receive it ready to show.
      BaseDetailView detailView = new DV_THObserveBoardV101(controller);
      detailView.InitializeUI();
      return detailView;
    }

    /// <summary>
    /// 해당 제어기에 대한 Controller Item 반환
    /// </summary>
    /// <param name="controller"> controller </param>
    public ControllerItem GetControllerItem(Controller controller)
    {
      // Every channel starts with its configured name and a "0℃" placeholder;
      // UpdateUIForControllerItem later replaces the readings.
      Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List["MC8PT"];

      return new MC8PTControllerItem(controller.ConverterID, controller.ID, controller.Name, valueDict["S1"], "0℃",
                                                                                             valueDict["S2"], "0℃",
                                                                                             valueDict["S3"], "0℃",
                                                                                             valueDict["S4"], "0℃", 4,
                                                                                             valueDict["S5"], "0℃",
                                                                                             valueDict["S6"], "0℃",
                                                                                             valueDict["S7"], "0℃",
                                                                                             valueDict["S8"], "0℃", false, false, false);
    }

    /// <summary>
    /// 무응답처리
    /// </summary>
    public void NoReplyForControllerItem(ControllerItem item, Controller controller)
    {
      // Items of any other type are left untouched.
      MC8PTControllerItem _item = (item as MC8PTControllerItem);
      if (_item != null) _item.InitDataForNoReply();
    }

    /// <summary>
    /// 해당 제어기에 대한 Controller Item 업데이트
    /// </summary>
    /// <param name="item"> controller item </param>
    /// <param name="controller"> 제어기 </param>
    public void UpdateUIForControllerItem(ControllerItem item1, Controller controller, byte[] packet)
    {
      // Only an MC8PTControllerItem is updated; any other item returns immediately.
      MC8PTControllerItem item = (item1 as MC8PTControllerItem);
      if (item == null) return;
      byte[] temp = new byte[2];
      short bit16 = 0;
      double t2 = 0;
      string result = string.Empty;

      for (int i = 0; i < 8; i++)
      {
        int typeIndex = 148 + (i * 2);
        int valueStartIndex = 48 + (i * 2);
        // Channel i uses a type byte at 148 + 2i and a reading at 47 + 2i (high byte) and 48 + 2i
        // (low byte). A type of 0, or bit i set in packet[96] (the sensor_alarm flags), shows "-".
        // A type of 2 switches the unit to "%".
        string tail = "℃";

        // 센서오류일 경우 '-' 표시
        if (packet[typeIndex] == 0 || ((packet[96] & (byte)(1 << i)) > 0))
        {
          result = "-";
        }
        else
        {
          if (packet[typeIndex] == 2) tail = "%";
          // The reading arrives high byte first, and swapping it into temp lets BitConverter read
          // it on a little-endian host. For example, 0x00,0xFD gives 253, which scales to 25.3;
          // 0xFF,0x9C gives -100, which scales to -10.
          temp[0] = packet[valueStartIndex];
          temp[1] = packet[valueStartIndex - 1];

          bit16 = BitConverter.ToInt16(temp, 0);
          t2 = bit16 * 0.1;

          result = t2.ToString() + tail;
        }

        // The switch routes the text to the property for channel i + 1.
        switch (i)
        {
          case 0:
              item.Value1Current = result;
            break;
          case 1:
              item.Value2Current = result;
            break;
          case 2:
              item.Value3Current = result;
            break;
          case 3:
              item.Value4Current = result;
            break;
          case 4:
              item.Value5Current = result;
            break;
          case 5:
              item.Value6Current = result;
            break;
          case 6:
              item.Value7Current = result;
            break;
          case 7:
              item.Value8Current = result;
            break;
          default:
            break;
        }
      }

      // All eight values are shown whatever their channel state, so a faulted channel displays
      // "-".
      item.IsShowValue1 = true;
      item.IsShowValue2 = true;
      item.IsShowValue3 = true;
      item.IsShowValue4 = true;
      item.IsShowValue5 = true;
      item.IsShowValue6 = true;
      item.IsShowValue7 = true;
      item.IsShowValue8 = true;

      // Running and warning come from the controller's cached flags, not from this packet.
      // Receiving a packet marks the item connected.
      item.IsRunning = controller.IsRunning;
      item.IsWarning = controller.IsWarning;
      item.IsConnected = true;
    }

    /// <summary>
    /// 평면도 상황판 업데이트
    /// </summary>
    /// <param name="panel"> 평면도 상황판 </param>
    /// <param name="controller"> 제어기 </param>
    /// <param name="packet"> 상태정보 </param>
    public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
    {
      // Floor-plan rendering is handed to the shared FPP_THObserveV100001 instance with the same
      // packet.
      FPP_THObserveV100001.Instance.UpdateFPP(panel, controller, packet);
    }

    /// <summary>
    /// 추가 데이터 초기화
    /// </summary>
    public override void InitAdditionalData(Controller controller)
    {
      // These are the default display names for S1–S8. Every method that labels a channel reads
      // these keys, so the entry must exist before those methods run.
      Dictionary<string,string> valueDict = new Dictionary<string, string>();
      valueDict.Add("S1", "Sensor1 Name");
      valueDict.Add("S2", "Sensor2 Name");
      valueDict.Add("S3", "Sensor3 Name");
      valueDict.Add("S4", "Sensor4 Name");
      valueDict.Add("S5", "Sensor5 Name");
      valueDict.Add("S6", "Sensor6 Name");
      valueDict.Add("S7", "Sensor7 Name");
      valueDict.Add("S8", "Sensor8 Name");

      this.UpdateDictionaryValue(controller.additional_List, "MC8PT", valueDict);  
    }

    /// <summary>
    /// 추가 데이터 셋팅
    /// </summary>
    /// <param name="key"> key </param>
    /// <param name="data"> data(json string) </param>
    public override void SetAdditionalData(Controller controller, string key,object data)
    {
      // Only the "MC8PT" key is handled, and other keys are ignored. data must be a JSON object
      // string with properties S1–S8. JObject.GetValue returns null for a missing property, so the
      // ToString call then throws.
      if (key == "MC8PT")
      {
        JObject valueItem = JObject.Parse((string)data);
        // An existing dictionary is updated in place, so any code holding that same instance sees
        // the new names.
        if (controller.additional_List.ContainsKey(key) == true)
        {
          Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List[key];
          valueDict["S1"] = valueItem.GetValue("S1").ToString();
          valueDict["S2"] = valueItem.GetValue("S2").ToString();
          valueDict["S3"] = valueItem.GetValue("S3").ToString();
          valueDict["S4"] = valueItem.GetValue("S4").ToString();
          valueDict["S5"] = valueItem.GetValue("S5").ToString();
          valueDict["S6"] = valueItem.GetValue("S6").ToString();
          valueDict["S7"] = valueItem.GetValue("S7").ToString();
          valueDict["S8"] = valueItem.GetValue("S8").ToString();
        }
        else
        {

          Dictionary<string, string> valueDict = new Dictionary<string, string>();
          valueDict.Add("S1", valueItem.GetValue("S1").ToString());
          valueDict.Add("S2", valueItem.GetValue("S2").ToString());
          valueDict.Add("S3", valueItem.GetValue("S3").ToString());
          valueDict.Add("S4", valueItem.GetValue("S4").ToString());
          valueDict.Add("S5", valueItem.GetValue("S5").ToString());
          valueDict.Add("S6", valueItem.GetValue("S6").ToString());
          valueDict.Add("S7", valueItem.GetValue("S7").ToString());
          valueDict.Add("S8", valueItem.GetValue("S8").ToString());

          this.UpdateDictionaryValue(controller.additional_List, key, valueDict);
        }

      }
    }

    public override string GetAdditionalData(Controller controller, string key)
    {
      // For "MC8PT" this produces the single-line JSON {"S1":…,"S8":…} that SetAdditionalData
      // accepts. Any other key, or a controller without the entry, yields an empty string.
      if (controller.additional_List.ContainsKey(key) == true)
      {
        if (key == "MC8PT")
        {
          Dictionary<string, string> valueDict = (Dictionary<string, string>)controller.additional_List[key];
          JObject jobj = new JObject();
          jobj.Add("S1", valueDict["S1"]);
          jobj.Add("S2", valueDict["S2"]);
          jobj.Add("S3", valueDict["S3"]);
          jobj.Add("S4", valueDict["S4"]);
          jobj.Add("S5", valueDict["S5"]);
          jobj.Add("S6", valueDict["S6"]);
          jobj.Add("S7", valueDict["S7"]);
          jobj.Add("S8", valueDict["S8"]);
          return jobj.ToString(Newtonsoft.Json.Formatting.None);
        }
      }
      return string.Empty;
    }

    // run/stop control
    public void RunControl(Controller controller, bool bRun)
    {
      // This writes the run state through ChangeBit on register 244, the register
      // CheckControllerIsRunning reads. The localized "run_handling" text and the "Run"/"Stop"
      // labels are passed along with it.
      XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
    }

    // Save Set Clock
    public void SetClock(Controller controller)
    {

    }
  }
}
