/*
 * Serves a controller with two temperature units and a humidity reading. It words register
 * changes, decodes alarm and run bits from status bytes, gathers trend samples, and lays out daily
 * Excel sheets and printed log pages. TrendDataLogging adds each sample to four
 * loggingDataForStatus slots on the Controller, and SummaryTrendData later turns those slots into
 * TrendLogItems keyed 276, 277, 280 and 295 and clears them. The same four keys, in the same
 * order, drive GetTrendDataItemAddress, ExcelExportTemplate, the Excel writers and PrintLogData,
 * so a change to one item must be carried through each. One shared instance comes from Instance().
 */
namespace XProtocol.ProcessProtocol
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Drawing;
  using DetailView;
  using Common;
  using OfficeOpenXml;
  using OfficeOpenXml.Style;
  using Util;
  using XControls;
  using XProtocol.FPContainer;
  using XProtocol.FPPProcess;
  using Common.ExcelDraw;

  public class PT_UC400RDUALControlV15 : BaseProcessProtocolData, IProcessProtocolData
  {
    /// <summary>
    /// Marked volatile so the unlocked null check in Instance reads a reference that is published
    /// only after construction has finished.
    /// </summary>
    private static volatile PT_UC400RDUALControlV15 _instance = null;
    /// <summary>
    /// Lock object used only by Instance to serialize the first creation.
    /// </summary>
    private static object syncRoot = new object();

    /// <summary>
    /// Double-checked lazy creation: the outer check skips the lock once the instance exists, and
    /// the inner check under syncRoot stops two threads that both saw null from each building an
    /// instance.
    /// </summary>
    public static PT_UC400RDUALControlV15 Instance()
    {
      if (_instance == null)
      {
        lock (syncRoot)
        {
          if (_instance == null)
            _instance = new PT_UC400RDUALControlV15();
        }
      }

      return _instance;
    }

    /// <summary>
    /// Builds the log message for a write of value to the register at address, and prints value
    /// exactly as passed with no scaling. Addresses that are not listed, and codes outside a case's
    /// known set (for example 3 for address 211), return string.Empty.
    /// </summary>
    public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address,
                                           double value)
    {
      string strRet = string.Empty;

      switch (address)
      {
        // Plain numeric settings give the item name, the changed text, a colon, then value and
        // unit, so value 23.5 with unit ℃ ends in ": 23.5℃".
        case 200:
        case 201:
        case 202:
        case 203:
        case 204:
        case 205:
        case 212:
        case 213:
        case 227:
        case 228:
        case 229:
        case 230:
        case 238:
        case 239:
        case 240:
        case 241:
        case 244:
        case 245:
        case 246:
        case 247:
        case 257:
        case 258:
        case 259:
        case 260:
        case 261:
          // 실숫값(0.1) 표출 형태에 대한 처리
          strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // For these addresses zero is the off marker: 0 prints the unused text with no unit, and
        // any other value prints as a number with its unit.
        case 206:
        case 207:
        case 208:
        case 209:
        case 217:
        case 218:
        case 219:
        case 220:
        case 221:
        case 222:
        case 223:
        case 224:
        case 225:
        case 226:
        case 231:
        case 253:
        case 254:
        case 290:
        case 291:
          // 실숫값(0.1) 표출 형태에 대한 처리, "사용안함" 표출 형태에 대한 처리
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else
            strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // These four use -100 rather than 0 as the off marker, so 0 is a real value here and
        // prints as 0 followed by the unit.
        case 232:
        case 233:
        case 234:
        case 235:
          // 실숫값(0.1) 표출 형태에 대한 처리, "사용안함" 표출 형태에 대한 처리
          if (value == -100)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else
            strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // Zero prints the literal text LP in place of a number; other values print with their
        // unit.
        case 210:
          // 실숫값(0.1) 표출 형태에 대한 처리, "LP" 표출 형태에 대한 처리
          if (value == 0)
            strRet = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
          else
            strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        // Mode code 0, 1 or 2 maps to the manual, auto or switching text.
        case 211:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
          else if (value == 1)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
          else if (value == 2)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("switching"));
          break;
        // Control-mode code 0–4. Code 3, average control, is the value UpdateUIForControllerItem
        // looks for on register 215 to show the average sensor reading. SummaryTrendData tests
        // recent_data[15] against the same codes 3 and 4.
        case 215:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous_control"));
          else if (value == 1)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
          else if (value == 2)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
          else if (value == 3)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("average_control"));
          else if (value == 4)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_control"));
          break;
        // Codes 0–3, where 0 prints the unused text.
        case 236:
        case 237:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else if (value == 1)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
          else if (value == 2)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
          else if (value == 3)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
          break;
        // Sensor type: 0 prints NTC and every other value prints PT.
        case 242:
        case 243:
          if (value == 0)
            strRet = string.Format("{0} {1} : NTC", itemName, Res2Str("changed"));
          else
            strRet = string.Format("{0} {1} : PT", itemName, Res2Str("changed"));
          break;
        // 0 prints the linear switching text, and any other value prints the integration switching
        // text.
        case 255:
        case 292:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("linear_switching"));
          else
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integration_switching"));
          break;
        case 256:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
          else
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
          break;
        // 0 selects unit 1, 1 selects unit 2 and 2 selects individual.
        case 296:
          if (value == 0)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit1"));
          else if (value == 1)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit2"));
          else if (value == 2)
            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
          break;
      }

      return strRet;
    }

    /// <summary>
    /// Rebuilds items from three status bytes, keyed by a fixed alarm number, and returns how many
    /// alarms are set, or -1 when items is null. Byte 130 maps bit n to key n, and byte 129 maps
    /// bit n to key 8 + n. Bit 3 of both bytes is not read, so keys 3 and 11 never appear. Byte 132
    /// maps bits 0–5 to keys 16–21. Example: data[130] = 0x05 with the others zero gives keys 0 and
    /// 2 and returns 2. data must hold at least 133 bytes.
    /// </summary>
    public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
    {
      if (items == null)
        return -1;

      // Clearing first drops keys from an earlier call. Each key is then added at most once per
      // call, so no Add meets a duplicate key.
      items.Clear();
      ushort address = 130;

      // Each test masks a single bit, so one byte can list several alarms together; 0x06 here
      // gives keys 1 and 2.
      if ((data[address] & 0x01) > 0)
        items.Add(0, string.Format("{0}{1}", Res2Str("fan"), "1"));

      if ((data[address] & 0x02) > 0)
        items.Add(1, string.Format("{0}{1}", Res2Str("comp"), "1"));

      if ((data[address] & 0x04) > 0)
        items.Add(2, string.Format("{0}{1}", Res2Str("lp"), "1"));

      // Bit 3 (0x08) is skipped, so this alarm takes key 4 and key 3 stays empty.
      if ((data[address] & 0x10) > 0)
        items.Add(4, Res2Str("lp1_unstable_alarm"));

      if ((data[address] & 0x20) > 0)
        items.Add(5, string.Format("{0}{1}", Res2Str("defrost1"), "1"));

      if ((data[address] & 0x40) > 0)
        items.Add(6, string.Format("{0}{1}", Res2Str("low_temper"), "1"));

      if ((data[address] & 0x80) > 0)
        items.Add(7, string.Format("{0}{1}", Res2Str("high_temper"), "1"));

      // The second unit's alarms come from byte 129, with keys offset by 8 from the matching bits
      // of byte 130.
      address = 129;

      if ((data[address] & 0x01) > 0)
        items.Add(8, string.Format("{0}{1}", Res2Str("fan"), "2"));

      if ((data[address] & 0x02) > 0)
        items.Add(9, string.Format("{0}{1}", Res2Str("comp"), "2"));

      if ((data[address] & 0x04) > 0)
        items.Add(10, string.Format("{0}{1}", Res2Str("lp2"), "2"));

      if ((data[address] & 0x10) > 0)
        items.Add(12, Res2Str("lp2_unstable_alarm"));

      if ((data[address] & 0x20) > 0)
        items.Add(13, string.Format("{0}{1}", Res2Str("defrost"), "2"));


      if ((data[address] & 0x40) > 0)
        items.Add(14, string.Format("{0}{1}", Res2Str("low_temper"), "2"));

      if ((data[address] & 0x80) > 0)
        items.Add(15, string.Format("{0}{1}", Res2Str("high_temper"), "2"));

      // Byte 132 holds the analog-input and humidity alarms; only bits 0–5 are read.
      address = 132;

      if ((data[address] & 0x01) > 0)
        items.Add(16, "AI1");

      if ((data[address] & 0x02) > 0)
        items.Add(17, "AI2");

      if ((data[address] & 0x04) > 0)
        items.Add(18, "AI3");

      if ((data[address] & 0x08) > 0)
        items.Add(19, "AI4");

      if ((data[address] & 0x10) > 0)
        items.Add(20, Res2Str("humidify"));

      if ((data[address] & 0x20) > 0)
        items.Add(21, Res2Str("humidification_sensor"));

      return items.Count();
    }

    /// <summary>
    /// Running is bit 0 of byte 128; every other bit of that byte is ignored.
    /// </summary>
    public bool CheckControllerIsRunning(Controller controller, byte[] data)
    {
      if ((data[128] & 0x01) > 0)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Compares whole bytes, so any nonzero bit in byte 130, 129 or 132 counts as a warning.
    /// </summary>
    public bool CheckControllerIsWarning(Controller controller, byte[] data)
    {
      if (data[130] > 0 || data[129] > 0 || data[132] > 0)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Adds one sample per call to four running min/max/sum/count slots in
    /// controller.loggingDataForStatus, which SummaryTrendData later reads and clears. Raw words
    /// are scaled by 0.1, so 235 becomes 23.5. Slot 0 takes index 76 or 78, and slot 1 takes index
    /// 77 or 79, chosen by whether recent_data[42] or recent_data[43] is zero. Slot 2 always takes
    /// index 80 and slot 3 always takes index 95.
    /// </summary>
    public void TrendDataLogging(Controller controller)
    {
      double value;

      // 설정: LP1
      if (controller.recent_data[42] == 0)
      {
        // Zero in recent_data[42] picks index 76 (LP1); otherwise index 78 (HP1) is read, and both
        // feed slot 0.
        value = controller.recent_data[76] * 0.1;
        // The first sample (count 0) seeds max, min and sum, so leftovers cannot win; later
        // samples only widen the range and add to sum. Samples 23.5, 22.0 and 25.0 leave max 25.0,
        // min 22.0, sum 70.5 and count 3.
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

        // count grows on every call, whichever source was read, and becomes the divisor for the
        // mean in SummaryTrendData.
        controller.loggingDataForStatus[0].count++;
      }
      else
      {
        // 설정: HP1
        value = controller.recent_data[78] * 0.1;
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

      // Slot 1 follows the same pattern: zero in recent_data[43] selects index 77 (LP2), otherwise
      // index 79 (HP2).
      if (controller.recent_data[43] == 0)
      {
        // 설정: LP2
        value = controller.recent_data[77] * 0.1;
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
        // 설정: HP2
        value = controller.recent_data[79] * 0.1;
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

      // 설정: 습도 전체 -
      value = controller.recent_data[80] * 0.1;
      // Slot 2 has no selector; index 80 feeds it on every call.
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

      // 습도센서단순평균 -
      value = controller.recent_data[95] * 0.1;
      // Slot 3 takes index 95 on every call, even when SummaryTrendData will not report it.
      if (controller.loggingDataForStatus[3].count == 0)
      {
        controller.loggingDataForStatus[3].max = value;
        controller.loggingDataForStatus[3].min = value;
        controller.loggingDataForStatus[3].sum = value;
      }
      else
      {
        if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
        if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
        controller.loggingDataForStatus[3].sum += value;
      }

      controller.loggingDataForStatus[3].count++;
    }

    /// <summary>
    /// Turns each slot holding at least one sample into a trend item. The item carries max, min and
    /// mean rounded to one decimal, plus a setting value read straight from recent_data and scaled
    /// by 0.1. Slots with count 0 add nothing, which also keeps the mean from dividing by zero.
    /// Afterwards the buffer is cleared and first_data_logging_time is reset, so the next call
    /// covers only samples taken after this one.
    /// </summary>
    public TrendLogItems SummaryTrendData(Controller controller)
    {
      double max = 0;
      double min = 0;
      double avg = 0;

      TrendLogItems log = new TrendLogItems(controller);

      if (controller.loggingDataForStatus[0].count > 0)
      {
        max = controller.loggingDataForStatus[0].max;
        max = Math.Round(max, 1);
        min = controller.loggingDataForStatus[0].min;
        min = Math.Round(min, 1);
        // The mean is sum divided by count, for example 70.5 / 3 = 23.5. Math.Round with one digit
        // applies the default round-half-to-even rule at midpoints.
        avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
        avg = Math.Round(avg, 1);
        // Slot 0 is stored under key 276 with recent_data[0] as its setting.
        log.AddTrendItem(276, max, avg, min, controller.recent_data[0] * 0.1, true);
      }

      if (controller.loggingDataForStatus[1].count > 0)
      {
        max = controller.loggingDataForStatus[1].max;
        max = Math.Round(max, 1);
        min = controller.loggingDataForStatus[1].min;
        min = Math.Round(min, 1);
        avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
        avg = Math.Round(avg, 1);
        // When recent_data[15] is 4, unit 2 reports its own setting from recent_data[1]; any other
        // value reuses unit 1's setting from recent_data[0].
        if (controller.recent_data[15] == 4)
          log.AddTrendItem(277, max, avg, min, controller.recent_data[1] * 0.1, true);
        else
          log.AddTrendItem(277, max, avg, min, controller.recent_data[0] * 0.1, true);
      }

      if (controller.loggingDataForStatus[2].count > 0)
      {
        max = controller.loggingDataForStatus[2].max;
        max = Math.Round(max, 1);
        min = controller.loggingDataForStatus[2].min;
        min = Math.Round(min, 1);
        avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
        avg = Math.Round(avg, 1);
        log.AddTrendItem(280, max, avg, min, controller.recent_data[4] * 0.1, true);
      }

      if (controller.loggingDataForStatus[3].count > 0)
      {
        max = controller.loggingDataForStatus[3].max;
        max = Math.Round(max, 1);
        min = controller.loggingDataForStatus[3].min;
        min = Math.Round(min, 1);
        avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
        avg = Math.Round(avg, 1);
        // The average-sensor item (key 295) is added only when recent_data[15] is 3, and it
        // carries no setting (0 and false). Otherwise its samples are dropped by the clear below.
        if (controller.recent_data[15] == 3)
          log.AddTrendItem(295, max, avg, min, 0, false);
      }

      // 기록된 자료 버퍼를 초기화한다.
      controller.ClearLoggingBuffer();

      // Reset together with the clear, so the stored time marks the start of the next collection
      // period.
      controller.first_data_logging_time = DateTime.Now;

      return log;
    }

    /// <summary>
    /// Writes one controller's seven-column block of the daily sheet, starting at column datum,
    /// then moves datum 7 columns right so the caller's next controller lands beside it. An
    /// exception from either step returns false and leaves datum unchanged; cells written before
    /// the throw are not removed.
    /// </summary>
    public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
                               Dictionary<ushort, LogValue[]> log)
    {
      try
      {
        ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
        ExcelPrintDataForDaily(worksheet, datum, log);
        datum += 7;
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Describes the export columns as four groups under the same keys SummaryTrendData writes.
    /// Each group has a setting entry (true) and a measured entry (false), except the
    /// average-sensor group, which has a measured entry only.
    /// </summary>
    public ExcelTrendGroup ExcelExportTemplate(Controller controller)
    {
      string name = controller.Name;

      ExcelTrendGroup tg;
      // Array order sets the export group order and follows the same order as GetTrendDataItems.
      ExcelTrenditems[] items = new ExcelTrenditems[4];

      //// 1:
      items[0] = new ExcelTrenditems(Res2Str("unit1_temper"), new ExcelTrenditem[2]
          {
            new ExcelTrenditem(Res2Str("setting"), 276, true),
            new ExcelTrenditem(Res2Str("measure"), 276, false)
          });

      //// 2:
      items[1] = new ExcelTrenditems(Res2Str("unit2_temper"), new ExcelTrenditem[2]
          {
            new ExcelTrenditem(Res2Str("setting"), 277, true),
            new ExcelTrenditem(Res2Str("measure"), 277, false)
          });

      //// 3:
      items[2] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[2]
          {
            new ExcelTrenditem(Res2Str("setting"), 280, true),
            new ExcelTrenditem(Res2Str("measure"), 280, false)
          });

      //// 4:
      items[3] = new ExcelTrenditems(Res2Str("average_sensor_value"), new ExcelTrenditem[1]
          {
            new ExcelTrenditem(Res2Str("measure"), 295, false)
          });

      tg = new ExcelTrendGroup(name, items);

      return tg;
    }

    /// <summary>
    /// Draws the header and grid for one block. EPPlus GetAddress takes the row first, so datum and
    /// rowoffset here are column numbers, which ws.Column confirms below. Row 4 holds the
    /// controller name merged over columns datum to datum+6, row 5 the group titles, row 6 the
    /// setting/measure labels, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data.
    /// </summary>
    private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
    {
      if (ws == null)
        return;

      int rowoffset;
      string address = string.Empty;

      // datum+6 is the block's last column, giving the seven columns that ExcelPrintData adds to
      // datum.
      rowoffset = datum + 6;
      address = ExcelCellBase.GetAddress(4, datum, 4, rowoffset);
      ws.Cells[address].Merge = true;
      SetExcelText(ws, address, (float)10, string.Empty, true, ref excelFontColor, ref excelCellColor
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

      rowoffset = datum;
      ++rowoffset;
      // Row 5 titles: unit 1 spans columns datum to datum+1, unit 2 spans +2 to +3, humidity spans
      // +4 to +5, and the average sensor sits alone in +6.
      address = ExcelCellBase.GetAddress(5, datum, 5, rowoffset);
      ws.Cells[address].Merge = true;
      SetExcelText(ws, address, (float)10, string.Empty, false, ref excelFontColor, ref excelCellColor3
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("unit1_temper"));

      // The two pre-increments run left to right, so with datum 10 this range is row 5, columns 12
      // to 13, and rowoffset ends at 13.
      address = ExcelCellBase.GetAddress(5, ++rowoffset, 5, ++rowoffset);
      ws.Cells[address].Merge = true;
      SetExcelText(ws, address, (float)10, string.Empty, false, ref excelFontColor, ref excelCellColor4
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("unit2_temper"));

      address = ExcelCellBase.GetAddress(5, ++rowoffset, 5, ++rowoffset);
      ws.Cells[address].Merge = true;
      SetExcelText(ws, address, (float)10, string.Empty, false, ref excelFontColor, ref excelCellColor11
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

      // Only the first argument pre-increments, so the range is the single cell in column datum+6,
      // still flagged as merged.
      address = ExcelCellBase.GetAddress(5, ++rowoffset, 5, rowoffset);
      ws.Cells[address].Merge = true;
      SetExcelText(ws, address, (float)10, string.Empty, false, ref excelFontColor, ref excelCellColor7
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("average_sensor_value"));

      // Row 6 labels alternate setting and measure across columns datum to datum+5, end with
      // measure in datum+6, and each of those columns gets width 6.63.
      rowoffset = datum;
      address = ExcelCellBase.GetAddress(6, rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor5
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor6
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor5
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor6
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor5
            , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor6
          , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
      ws.Column(rowoffset).Width = 6.63;

      address = ExcelCellBase.GetAddress(6, ++rowoffset);
      SetExcelText(ws, address, (float)9, string.Empty, false, ref excelFontColor, ref excelCellColor6
          , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,  Res2Str("measure"));
      ws.Column(rowoffset).Width = 6.63;


      //for InternalBorder
      rowoffset = datum + 6;
      // Thin border around the whole block, given by its four corner cells from row 4 down to the
      // last data row.
      SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowoffset)
          , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
          , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset)
          , ExcelBorderStyle.Thin);


      // Thin lines go above and below the group-title row in row 5, and below the label row in row
      // 6.
      rowoffset = datum + 6;
      address = ExcelCellBase.GetAddress(5, datum, 5, rowoffset);
      ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
      ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

      rowoffset = datum;
      rowoffset += 6;
      address = ExcelCellBase.GetAddress(6, datum, 6, rowoffset);
      ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

      // Dotted left borders run from row 6 to the last data row on columns datum+1, +3, +5 and +7,
      // stepping by two.
      rowoffset = datum + 1;
      address = ExcelCellBase.GetAddress(6, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

      rowoffset += 2;
      address = ExcelCellBase.GetAddress(6, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

      rowoffset += 2;
      address = ExcelCellBase.GetAddress(6, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

      rowoffset += 2;
      address = ExcelCellBase.GetAddress(6, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

      // Thin left borders run from row 5 down on columns datum+2, +4 and +6, at each group
      // boundary.
      rowoffset = datum + 2;
      address = ExcelCellBase.GetAddress(5, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

      rowoffset += 2;
      address = ExcelCellBase.GetAddress(5, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

      rowoffset += 2;
      address = ExcelCellBase.GetAddress(5, rowoffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowoffset);
      ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

      rowoffset = datum + 6;
      // Dotted bottom borders cross the block for data rows 7 through 5 +
      // DAILY_REPORT_TOTAL_RECORD_COUNT; the last data row is not included.
      for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
      {
        address = ExcelCellBase.GetAddress(6 + 1 + i, datum, 6 + 1 + i, rowoffset);
        ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
      }
    }

    /// <summary>
    /// Fills data cells for the four keys. datum is a column number here, as in the layout method,
    /// and changes to it stay local. Record i goes in row 7 + i, and records whose bSet is false
    /// leave blank cells. Each array found must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
    /// entries; otherwise indexing throws and ExcelPrintData returns false.
    /// </summary>
    private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum
            , Dictionary<ushort, LogValue[]> logValues)
    {
      if (ws == null)
        return;

      if (logValues == null)
        return;


      int rowoffset;
      string address = string.Empty;

      rowoffset = datum;
      ++rowoffset;

      LogValue[] logValue;

      // Key 276: guide goes to column datum, under setting, and avg goes to column datum+1, under
      // measure.
      if (logValues.ContainsKey(276))
      {
        logValue = null;
        if (logValues.TryGetValue(276, out logValue))
        {
          if (logValue != null)
          {
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
            {
              if (logValue[i].bSet)
              {
                address = ExcelCellBase.GetAddress(6 + 1 + i, datum);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
                address = ExcelCellBase.GetAddress(6 + 1 + i, rowoffset);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
              }
            }
          }
        }
      }

      // Shifting two columns places unit 2's guide in datum+2 and its avg in datum+3; humidity
      // then uses datum+4 and datum+5.
      datum += 2;

      rowoffset = datum + 1;
      if (logValues.ContainsKey(277))
      {
        logValue = null;
        if (logValues.TryGetValue(277, out logValue))
        {
          if (logValue != null)
          {
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
            {
              if (logValue[i].bSet)
              {
                address = ExcelCellBase.GetAddress(6 + 1 + i, datum);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
                address = ExcelCellBase.GetAddress(6 + 1 + i, rowoffset);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
              }
            }
          }
        }
      }

      datum += 2;

      rowoffset = datum + 1;
      if (logValues.ContainsKey(280))
      {
        logValue = null;
        if (logValues.TryGetValue(280, out logValue))
        {
          if (logValue != null)
          {
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
            {
              if (logValue[i].bSet)
              {
                address = ExcelCellBase.GetAddress(6 + 1 + i, datum);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
                address = ExcelCellBase.GetAddress(6 + 1 + i, rowoffset);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
              }
            }
          }
        }
      }

      // The average-sensor key writes avg only, in column datum+6, one past humidity's measured
      // column.
      ++rowoffset;

      if (logValues.ContainsKey(295))
      {
        logValue = null;
        if (logValues.TryGetValue(295, out logValue))
        {
          if (logValue != null)
          {
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
            {
              if (logValue[i].bSet)
              {
                address = ExcelCellBase.GetAddress(6 + 1 + i, rowoffset);
                SetExcelText(ws, address, (float)8, string.Empty, false, ref excelFontColor, ref excelCellColor2
                        , ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
              }
            }
          }
        }
      }
    }




    /// <summary>
    /// Fills items with four display names in index order 0–3, matching GetTrendDataItemAddress,
    /// and returns 4, or -1 when items is null.
    /// </summary>
    public int GetTrendDataItems(Controller controller, List<string> items)
    {
      if (items == null)
        return -1;

      items.Clear();

      items.Add(Res2Str("unit1_temper"));
      items.Add(Res2Str("unit2_temper"));
      items.Add(Res2Str("humi"));
      items.Add(Res2Str("average_sensor_value"));


      return items.Count();
    }

    /// <summary>
    /// Maps a list index to its trend key: 0 to 276, 1 to 277, 2 to 280 and 3 to 295. Any other
    /// index, negative ones included, gives ushort.MaxValue.
    /// </summary>
    public ushort GetTrendDataItemAddress(int index)
    {
      ushort address = ushort.MaxValue;

      if (index == 0)
        address = 276;
      else if (index == 1)
        address = 277;
      else if (index == 2)
        address = 280;
      else if (index == 3)
        address = 295;

      return address;
    }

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


    /// <summary>
    /// PrintLogData uses this 350 as the width of the controller-name cell.
    /// </summary>
    public int GetPrintPageWidth()
    {
      return 350;
    }

    /// <summary>
    /// Prints one controller column, 350 units wide. The pairs are 100 wide (setting and measure at
    /// 50 each), and the title row sits 70 units from the top.
    /// </summary>
    public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues
               , int leftOffset, int PageNo)
    {
      // Vertical layout: the name row sits at 70 and is 30 high, group titles at 100,
      // setting/measure labels at 120, and data starts at 140. Each label row is 20 high.
      int topOffset = 70;
      int width = GetPrintPageWidth();

      //컨트롤러 명 프린트
      DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
      topOffset += 30;

      //1행
      DrawTextWithRect(Res2Str("unit1_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("unit2_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("average_sensor_value"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
      topOffset += 20;


      ///2행
      DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
      topOffset += 20;

      ///3행
      int _temp = topOffset;

      // (1)
      bool valueAvg = true;
      // valueAvg is true for the three paired items and false for the single-column key 295.
      // leftOffset then advances 100 or 50 to match, so each item starts at the next group's left
      // edge.
      PrintLogDataItem(g, 276, logValues, leftOffset, topOffset, valueAvg, PageNo);
      leftOffset += (valueAvg ? 100 : 50);

      // (2)
      valueAvg = true;
      PrintLogDataItem(g, 277, logValues, leftOffset, topOffset, valueAvg, PageNo);
      leftOffset += (valueAvg ? 100 : 50);

      // (3)
      valueAvg = true;
      PrintLogDataItem(g, 280, logValues, leftOffset, topOffset, valueAvg, PageNo);
      leftOffset += (valueAvg ? 100 : 50);

      // (4)
      valueAvg = false;
      PrintLogDataItem(g, 295, logValues, leftOffset, topOffset, valueAvg, PageNo);
    }

    /// <summary>
    /// InitializeUI is called on the new view before it is returned.
    /// </summary>
    public BaseDetailView GetDetailView(Controller controller)
    {
      BaseDetailView dv = new DV_UC400RDUALControlV15(controller, controller.Name);

      dv.InitializeUI();

      return dv;
    }

    /// <summary>
    /// Creates the list entry with its labels in Value1–Value4 order: unit 1, unit 2, average
    /// sensor, humidity. Its initial text reads -0℃ or -0% until UpdateUIForControllerItem writes
    /// readings.
    /// </summary>
    public ControllerItem GetControllerItem(Controller controller)
    {
      return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                    , Res2Str("unit1_temper"), "-0℃"
                                    , Res2Str("unit2_temper"), "-0℃"
                                    , Res2Str("average_sensor_value"), "-0℃"
                                    , Res2Str("humi"), "-0%"
                                    , 4
                                    , false, false, false);
    }

    public void NoReplyForControllerItem(ControllerItem item, Controller controller)
    {
      item.InitDataForNoReply();
    }

    /// <summary>
    /// Decodes display values from a raw packet. Each 16-bit reading is stored high byte first, so
    /// the pair is swapped into convData before BitConverter.ToInt16, which reads the first byte as
    /// the low byte on little-endian hosts. For example, packet[155] = 0xFF and packet[156] = 0x9C
    /// give -100, shown as -10.0℃. Every reading is scaled by 0.1.
    /// </summary>
    public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
    {
      byte[] convData = new byte[2];
      short value = 0;

      // packet[88] chooses the source for unit 1: zero uses bytes 155–156, any other value uses
      // bytes 159–160.
      if (packet[88] == 0)
      {
        convData[0] = packet[156];
        convData[1] = packet[155];
        value = Convert.ToInt16(BitConverter.ToInt16(convData, 0));
        // F1 forces one decimal place, so a raw 230 shows as 23.0℃ rather than 23℃.
        item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));
      }
      else
      {
        convData[0] = packet[160];
        convData[1] = packet[159];
        value = Convert.ToInt16(BitConverter.ToInt16(convData, 0));
        item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));
      }

      // Register 215 code 3, the average-control code in GetControllingString, turns on Value3
      // with the reading from register 295. Any other code hides it and leaves the earlier Value3
      // text in place.
      value = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);
      if (value == 3)
      {
        item.IsShowValue3 = true;
        value = Util.CalAddress.mGetConverterAddrToInt16(packet, 295);
        item.Value3Current = string.Format("{0:F1}℃", (value * 0.1));
      }
      else
      {
        item.IsShowValue3 = false;
      }

      // Modes 3 and 4 have a second unit, so the first value is relabelled as unit 1 and Value2 is
      // shown. packet[90] selects Value2's source: bytes 157–158 when zero, otherwise 161–162.
      // Other modes show one plain temperature and hide Value2.
      if (packet[34] == 4 || packet[34] == 3) // 이중취출구 건/습 형태, 이중취출구 습도 형태
      {
        item.Value1Name = Res2Str("unit1_temper");
        item.IsShowValue2 = true;
        if (packet[90] == 0)
        {
          convData[0] = packet[158];
          convData[1] = packet[157];
          value = Convert.ToInt16(BitConverter.ToInt16(convData, 0));
          item.Value2Current = string.Format("{0:F1}℃", (value * 0.1));
        }
        else
        {
          convData[0] = packet[162];
          convData[1] = packet[161];
          value = Convert.ToInt16(BitConverter.ToInt16(convData, 0));
          item.Value2Current = string.Format("{0:F1}℃", (value * 0.1));
        }
      }
      else
      {
        item.Value1Name = Res2Str("temper");
        item.IsShowValue2 = false;
      }

      // Humidity always comes from bytes 163–164 and is shown as a percentage; 0x01F4 gives 500,
      // shown as 50.0%.
      convData[0] = packet[164];
      convData[1] = packet[163];
      value = Convert.ToInt16(BitConverter.ToInt16(convData, 0));
      item.Value4Current = string.Format("{0:F1}%", (value * 0.1));

      // Run and warning flags are copied from the controller rather than decoded here, and
      // IsConnected is set true on every update.
      item.IsRunning = controller.IsRunning;
      item.IsWarning = controller.IsWarning;
      item.IsConnected = true;
    }

    public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
    {
      FPP_UC400RDUALV130001.Instance.UpdateFPP(panel, controller, packet);
    }

    public void RunControl(Controller controller, bool bRun)
    {
      // Sends bRun as a bit change for address 262 through the shared XProtocolManager, labelled
      // with the run_handling text and the Run/Stop pair.
      XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 262, 1, bRun, "Run", "Stop");
    }

    public void SetClock(Controller controller)
    {
    }
  }
}
