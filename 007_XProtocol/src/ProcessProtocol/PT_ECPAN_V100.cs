/*
 * Handles one EC fan controller type with four groups (A to D) of six fans each, plus sensor
 * inputs. It decodes warning and run bits from received data, fills a list item with each fan's
 * RPM or a warning text, and builds change messages for control addresses. It also issues run and
 * stop bit writes, writes a daily report block to a worksheet or a printed page, exports ICT
 * records, and stores one extra value under stall_type. TrendDataLogging feeds
 * loggingDataForStatus[0] on the controller between calls to SummaryTrendData, which reads that
 * slot, clears it and restarts the logging clock. The same register numbers recur across methods
 * in hex and in decimal, so changing one usually means changing its partners.
 */
namespace XProtocol.ProcessProtocol
{
  using OfficeOpenXml;
  using OfficeOpenXml.Style;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;
  using Common;
  using Common.ExcelDraw;
  using XControls;
  using XLanguage;
  using XProtocol.DetailView;
  using XProtocol.FPContainer;
  using XProtocol.FPPProcess;
  using Util;

  /// <summary>
  /// Hex addresses read from packets match the decimal addresses used elsewhere: 0x0104 is 260,
  /// 0x0105, 0x0108, 0x010B and 0x010E are 261, 264, 267 and 270, and 0x00DE to 0x00F5 are 222 to
  /// 245. RunControl, UpdateUIForControllerItem and GetControllingString therefore work on the same
  /// registers.
  /// </summary>
  internal class PT_ECPAN_V100 : BaseProcessProtocolData, IProcessProtocolData
  {
    /// <summary>
    /// Marked volatile so that the unlocked null test in Instance sees a fully built object once
    /// another thread has published it.
    /// </summary>
    static volatile PT_ECPAN_V100 _instance = null;
    static object syncRoot = new Object();

    // Key of the stall type in additional_List, as the other handlers name it.
    private const string ADDITIONALDATA_STALL_TYPE = "stall_type";

    // Daily report: the sheet row before the block (name at mStartCol + 2, records from mStartCol + 5,
    // as the dotted borders at k + 5 + 2 show), print row height and column widths.
    private const int mStartCol = 2;
    private const int mHeight = CELL_HEIGHT;
    /// <summary>
    /// Width of one printed column. The setting and measure columns sit side by side and together
    /// span mWidth4X, the width of the header above them.
    /// </summary>
    private const int mUnitWidth2X = NORMAL_CELL_WIDTH * 2;
    private const int mWidth4X = NORMAL_CELL_WIDTH * 4;

    /// <summary>
    /// Double-checked locking. The outer test skips the lock once the instance exists, and the
    /// inner test stops two threads that both passed the outer test from each creating one. Because
    /// this is declared with new, it hides the base class Instance, so the static type used at the
    /// call decides which one runs.
    /// </summary>
    public static new PT_ECPAN_V100 Instance()
    {
      if (_instance == null)
      {
        lock (syncRoot)
        {
          if (_instance == null)
            _instance = new PT_ECPAN_V100();
        }
      }

      return _instance;
    }

    /// <summary>
    /// Clears items and adds one entry per set warning bit, keyed by a fixed number. For example, a
    /// word at 0x0102 of 0x0041 adds key 6 (group A fan 1) and key 12 (group B fan 1). Returns -1
    /// only when items is null; otherwise it returns the entry count, which is 0 when no bit is
    /// set.
    /// </summary>
    public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
    {
      if (items == null)
        return -1;

      items.Clear();
      ushort warning;

      // Every bit maps to its own key, and the dictionary is cleared first, so Add never meets a
      // duplicate key here.
      warning = CalAddress.mGetConverterAddrToUInt16(data, 0x0100);
      //0 ~ 5
      if ((warning & 0x0001) > 0)
        items.Add(0, "PT1");
      if ((warning & 0x0002) > 0)
        items.Add(1, "PT2");
      if ((warning & 0x0004) > 0)
        items.Add(2, "NTC");
      if ((warning & 0x0008) > 0)
        items.Add(3, "AI1");
      if ((warning & 0x0010) > 0)
        items.Add(4, "AI2");
      if ((warning & 0x0020) > 0)
        items.Add(5, "INT_NTC");

      // This word carries the fan bits in order: group A fans 1 to 6, group B fans 1 to 6, then
      // group C fans 1 to 4. UpdateUIForControllerItem tests the same bits for the same fans.
      warning = CalAddress.mGetConverterAddrToUInt16(data, 0x0102);
      //6 ~ 29
      if ((warning & 0x0001) > 0)
        items.Add(6, "GROUP A EC팬1");
      if ((warning & 0x0002) > 0)
        items.Add(7, "GROUP A EC팬2");
      if ((warning & 0x0004) > 0)
        items.Add(8, "GROUP A EC팬3");
      if ((warning & 0x0008) > 0)
        items.Add(9, "GROUP A EC팬4");
      if ((warning & 0x0010) > 0)
        items.Add(10, "GROUP A EC팬5");
      if ((warning & 0x0020) > 0)
        items.Add(11, "GROUP A EC팬6");
      if ((warning & 0x0040) > 0)
        items.Add(12, "GROUP B EC팬1");
      if ((warning & 0x0080) > 0)
        items.Add(13, "GROUP B EC팬2");
      if ((warning & 0x0100) > 0)
        items.Add(14, "GROUP B EC팬3");
      if ((warning & 0x0200) > 0)
        items.Add(15, "GROUP B EC팬4");
      if ((warning & 0x0400) > 0)
        items.Add(16, "GROUP B EC팬5");
      if ((warning & 0x0800) > 0)
        items.Add(17, "GROUP B EC팬6");
      if ((warning & 0x1000) > 0)
        items.Add(18, "GROUP C EC팬1");
      if ((warning & 0x2000) > 0)
        items.Add(19, "GROUP C EC팬2");
      if ((warning & 0x4000) > 0)
        items.Add(20, "GROUP C EC팬3");
      if ((warning & 0x8000) > 0)
        items.Add(21, "GROUP C EC팬4");

      // Continues with group C fans 5 and 6 and group D fans 1 to 6 in the low eight bits. Bits
      // from 0x0100 upward in this word are not turned into items.
      warning = CalAddress.mGetConverterAddrToUInt16(data, 0x0103);
      if ((warning & 0x0001) > 0)
        items.Add(22, "GROUP C EC팬5");
      if ((warning & 0x0002) > 0)
        items.Add(23, "GROUP C EC팬6");
      if ((warning & 0x0004) > 0)
        items.Add(24, "GROUP D EC팬1");
      if ((warning & 0x0008) > 0)
        items.Add(25, "GROUP D EC팬2");
      if ((warning & 0x0010) > 0)
        items.Add(26, "GROUP D EC팬3");
      if ((warning & 0x0020) > 0)
        items.Add(27, "GROUP D EC팬4");
      if ((warning & 0x0040) > 0)
        items.Add(28, "GROUP D EC팬5");
      if ((warning & 0x0080) > 0)
        items.Add(29, "GROUP D EC팬6");

      // 0x0104 is register 260. Key 100 keeps the test mode entry apart from the 0 to 29 range of
      // the sensor and fan entries.
      if ((CalAddress.mGetConverterAddrToUInt16(data, 0x0104) & 0x0200) > 0)
        items.Add(100, Res2Str("test_mode"));

      return items.Count();
    }


    public bool CheckControllerIsRunning(Controller controller, byte[] data)
    {
      // Run state is bit 0x02 of the second byte at the converted address of 0x0104.
      int nTemp = CalAddress.mGetConverterAddressPos(0x0104);
      // 0x0104 is register 260, which RunControl changes with mask 2. This method tests bit 0x02
      // of the second byte of that register.
      if ((data[nTemp + 1] & 0x0002) > 0)
        return true;
      else
        return false;
    }

    public bool CheckControllerIsWarning(Controller controller, byte[] data)
    {
      // Any nonzero byte among the eight bytes starting at the converted address of 0x0100 counts
      // as a warning. The whole range must lie inside data.
      int nTemp = CalAddress.mGetConverterAddressPos(0x0100);
      if (data[nTemp] > 0 || data[nTemp + 1] > 0 || data[nTemp + 2] > 0 || data[nTemp + 3] > 0 ||
          data[nTemp + 4] > 0 || data[nTemp + 5] > 0 || data[nTemp + 6] > 0 || data[nTemp + 7] > 0)
        return true;
      else
        return false;
    }


    /// <summary>
    /// Adds one sample per call: recent_data[20] scaled by 0.1, so a raw value of 253 becomes 25.3.
    /// All samples taken between two SummaryTrendData calls form one trend point.
    /// </summary>
    public void TrendDataLogging(Controller controller)
    {
      double value = 0;

      value = controller.recent_data[20] * 0.1;
      // The first sample after a clear seeds max, min and sum. Max and min then come from real
      // samples, not from whatever the slot held before.
      if (controller.loggingDataForStatus[0].count == 0)
      {
        controller.loggingDataForStatus[0].max = value;
        controller.loggingDataForStatus[0].min = value;
        controller.loggingDataForStatus[0].sum = value;
      }
      else
      {
        if (value > controller.loggingDataForStatus[0].max)
          controller.loggingDataForStatus[0].max = value;
        if (value < controller.loggingDataForStatus[0].min)
          controller.loggingDataForStatus[0].min = value;
        controller.loggingDataForStatus[0].sum += value;
      }
      // count drives both the first-sample test above and the average in SummaryTrendData.
      controller.loggingDataForStatus[0].count++;
    }

    /// <summary>
    /// Turns the samples gathered since the last call into one trend item at address 220, then
    /// always clears the buffer and resets first_data_logging_time.
    /// </summary>
    public TrendLogItems SummaryTrendData(Controller controller)
    {
      double logMax = 0;
      double logMin = 0;
      double logAvg = 0;
      TrendLogItems trendLogItems = new TrendLogItems(controller);

      // If no samples arrived since the last call, no item is added and an empty TrendLogItems is
      // returned. The buffer is still cleared and the start time still reset.
      if (controller.loggingDataForStatus[0].count > 0)
      {
        logMax = controller.loggingDataForStatus[0].max;
        logMax = Math.Round(logMax, 2);
        logMin = controller.loggingDataForStatus[0].min;
        logMin = Math.Round(logMin, 2);
        // The average is sum divided by count, rounded afterwards to two decimals. For example,
        // samples 25.3 and 25.5 give sum 50.8, count 2 and average 25.4.
        logAvg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
        logAvg = Math.Round(logAvg, 2);

        // Address 220 ties this item to GetTrendDataItemAddress(0) and to ExcelExportTemplate. The
        // fifth value is recent_data[73] scaled by 0.1, the same value ExportICTData sends as
        // Val2.
        trendLogItems.AddTrendItem(220, logMax, logAvg, logMin, controller.recent_data[73] * 0.1, true);
      }

      // The buffer is cleared on every call, so a second call made right after the first returns
      // no item.
      controller.ClearLoggingBuffer();

      // save start time for Trend
      controller.first_data_logging_time = DateTime.Now;

      return trendLogItems;
    }

    /// <summary>
    /// Draws this controller's frame and values, then advances datum by 2 so the next controller's
    /// block starts two columns to the right. Any exception returns false and leaves datum
    /// unchanged, but cells already written stay on the sheet.
    /// </summary>
    public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
    {
      try
      {
        ExcelBaseLayout(ws, datum, controller.Name);
        ExcelPrintData(ws, datum, log);
        datum += 2;
      }
      catch
      {
        return false;
      }

      return true;
    }

    #region trend popup 인자로 넘겨줄 Excel data 처리용
    public ExcelTrendGroup ExcelExportTemplate(Controller controller)
    {
      // Both entries read address 220. The flag is true for the setting entry and false for the
      // measure entry, matching the two columns of the daily report.
      ExcelTrenditems excelTrendItems0 = new ExcelTrenditems(Res2Str("temper"),
                                                            new ExcelTrenditem(Res2Str("setting"), 220, true),
                                                            new ExcelTrenditem(Res2Str("measure"), 220, false)
                                                            );
      ExcelTrendGroup excelTableInfo = new ExcelTrendGroup(controller.Name, excelTrendItems0);

      return excelTableInfo;
    }
    #endregion


    #region daily report print용


    /// <summary>
    /// ExcelCellBase.GetAddress takes the row first, so the mStartCol-based values are rows and
    /// datum is a column. Row mStartCol + 2 holds the name, + 3 the temper label, + 4 the setting
    /// and measure headers, and records follow from + 5. Each controller uses columns datum and
    /// datum + 1.
    /// </summary>
    private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
    {
      if (ws == null)
        return;
      int datum2 = 0;
      string excelAddress = string.Empty;

      datum2 = datum + 1;
      // Merges the name cell across the block's two columns in one row. With mStartCol 2 and datum
      // 3, this is GetAddress(4, 3, 4, 4), which gives C4:D4.
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 2, datum, mStartCol + 2, datum2);
      ws.Cells[excelAddress].Merge = true;
      SetExcelText(ws, excelAddress, 10, "Consolas", true, ref excelFontColor, ref excelCellColor,
                  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

      datum2 = datum;
      datum2 += 1;
      // The temper label gets the same two-column merge, one row lower.
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 3, datum, mStartCol + 3, datum2);
      ws.Cells[excelAddress].Merge = true;
      SetExcelText(ws, excelAddress, 10, "Consolas", false,
                  ref excelFontColor,  // 글꼴 색
                  ref excelCellColor3, // 배경색상
                  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

      datum2 = datum;
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 4, datum2);
      SetExcelText(ws, excelAddress, 9, "Consolas", false,
                  ref excelFontColor,  // 글꼴 색
                  ref excelCellColor5, // 배경색상
                  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
      // ws.Column takes a column index, so this sets the width of column datum, the setting
      // column.
      ws.Column(datum2).Width = 6.63;
      // The += inside the call moves datum2 to datum + 1 before the address is built. That puts
      // the measure header beside the setting header, and the next Width line widens that column.
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 4, datum2 += 1);
      SetExcelText(ws, excelAddress, 9, "Consolas", false,
                  ref excelFontColor,  // 글꼴 색
                  ref excelCellColor6,// 배경색상
                  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
      ws.Column(datum2).Width = 6.63;

      datum2 = datum + 1;
      // The thin outline runs from the name row down to row mStartCol + 4 +
      // DAILY_REPORT_TOTAL_RECORD_COUNT. That is the last record row, because records start at
      // mStartCol + 5 and there are that many of them.
      SetBorderAround(ws,
                      ExcelCellBase.GetAddress(mStartCol + 2, datum),
                      ExcelCellBase.GetAddress(mStartCol + 2, datum2),
                      ExcelCellBase.GetAddress(mStartCol + 4 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                      ExcelCellBase.GetAddress(mStartCol + 4 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2),
                      ExcelBorderStyle.Thin);
      //
      datum2 = datum + 1;
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 3, datum, mStartCol + 3, datum2);
      // for top
      ws.Cells[excelAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
      // for bottom
      ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
      //
      datum2 = datum;
      datum2++;
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 4, datum, mStartCol + 4, datum2);
      // for bottom
      ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
      //
      datum2 = datum;
      datum2++;
      // Arguments are evaluated left to right. The fourth argument is datum2, which is datum + 1,
      // and the last one then raises it to datum + 2. The range therefore covers columns datum + 1
      // to datum + 2, from the header row to the last record row.
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 4, datum2, mStartCol + 4 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2 += 1);
      // for left
      ws.Cells[excelAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
      // for right
      ws.Cells[excelAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

      //
      datum2 = datum;
      datum2 += 1;
      // This runs after the dotted borders, so column datum + 1 from the temper row down ends with
      // a thin right edge.
      excelAddress = ExcelCellBase.GetAddress(mStartCol + 3, datum2, mStartCol + 4 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
      ws.Cells[excelAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
      //
      datum2 = datum + 1;
      // Rows k + 5 + 2 are the record rows mStartCol + 5 + k. The loop stops one short of the
      // count, so the last record row keeps the bottom edge drawn by the outline.
      for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)
      {
        excelAddress = ExcelCellBase.GetAddress(k + 5 + 2, datum, k + 5 + 2, datum2);
        // for bottom
        ws.Cells[excelAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
      }
    }

    /// <summary>
    /// For address 220, each record k whose bSet is true is written to row mStartCol + 5 + k: guide
    /// under setting in column datum, and avg under measure in column datum + 1. Unset records stay
    /// blank. The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
    /// </summary>
    private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
    {
      if (ws == null)
        return;
      if (logValues == null)
        return;

      int datum2 = 0;
      string excelAddress = string.Empty;

      datum2 = datum;
      datum2 += 1;
      if (logValues.ContainsKey(220))
      {
        LogValue[] items = null;
        if (logValues.TryGetValue(220, out items))
        {
          if (items != null)
          {
            for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
            {
              if (items[k].bSet)
              {
                // k / 1 equals k, so record 0 lands on row 7 when mStartCol is 2.
                excelAddress = ExcelCellBase.GetAddress((k / 1) + mStartCol + 5, datum);
                SetExcelText(ws, excelAddress, 8, "Consolas", false, ref excelFontColor, ref excelCellColor2,
                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[k].guide);
                excelAddress = ExcelCellBase.GetAddress((k / 1) + mStartCol + 5, datum2);
                SetExcelText(ws, excelAddress, 8, "Consolas", false, ref excelFontColor, ref excelCellColor2,
                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[k].avg);
              }
            }
          }
        }
      }
    }

    #endregion



    /// <summary>
    /// Offers one trend item. Its list position 0 is the index GetTrendDataItemAddress maps to
    /// address 220.
    /// </summary>
    public int GetTrendDataItems(Controller controller, List<string> items)
    {
      if (items == null)
        return -1;

      items.Clear();
      items.Add(Res2Str("temper"));

      return items.Count();
    }

    public ushort GetTrendDataItemAddress(int index)
    {
      // Every index other than 0 gets 0xFFFF.
      ushort address = 0xFFFF;

      if (index == 0)
        address = 220;

      return address;
    }


    /// <summary>
    /// Builds the text logged for a value change, chosen by address. A fan address is prefixed with
    /// its group name, 262, 265, 268 and 271 are worded as manual or auto, and any other address
    /// gives an empty string.
    /// </summary>
    public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
    {
      string controlString = string.Empty;

      switch (address)
      {
        case 222:
        case 223:
        case 224:
        case 225:
        case 226:
        case 227:
        case 263:
          // For example, address 224 with item name "X", unit "RPM" and value 1500 gives "GROUP A
          // X  " plus the changed text, then " : 1500RPM". Addresses 222 to 227 are the group A
          // fan values that UpdateUIForControllerItem reads as 0x00DE to 0x00E3.
          controlString = string.Format("{0} {1}  {2} : {3}{4}", "GROUP A", itemName, Res2Str("changed"), value, itemUnit);
          break;
        case 228:
        case 229:
        case 230:
        case 231:
        case 232:
        case 233:
        case 266:
          controlString = string.Format("{0} {1}  {2} : {3}{4}", "GROUP B", itemName, Res2Str("changed"), value, itemUnit);
          break;
        case 234:
        case 235:
        case 236:
        case 237:
        case 238:
        case 239:
        case 269:
          controlString = string.Format("{0} {1}  {2} : {3}{4}", "GROUP C", itemName, Res2Str("changed"), value, itemUnit);
          break;
        case 240:
        case 241:
        case 242:
        case 243:
        case 244:
        case 245:
        case 272:
          controlString = string.Format("{0} {1}  {2} : {3}{4}", "GROUP D", itemName, Res2Str("changed"), value, itemUnit);
          break;

        // These addresses take no group prefix. Trend address 220 is among them.
        case 209:
        case 210:
        case 211:
        case 212:
        case 213:
        case 214:
        case 215:
        case 216:
        case 217:
        case 218:
        case 220:
        case 221:
        case 273:
        case 274:
        case 275:
          controlString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
          break;
        case 262:
        case 265:
        case 268:
        case 271:
          // Each of these addresses is one above a group run register in RunControl (261, 264,
          // 267, 270). Only values 0 and 1 produce text; any other value leaves the result empty.
          if (value == 0)
            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
          else if (value == 1)
            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
          break;
      }

      return controlString;
    }



    /// <summary>
    /// Returns -1 here and null from GetPollingData, so this handler supplies no polling frames of
    /// its own.
    /// </summary>
    public int GetPollingDataCount()
    {
      return -1;
    }
    public byte[] GetPollingData(byte id, int index)
    {
      return null;
    }



    /// <summary>
    /// Returns false for every packet, whatever its content or length.
    /// </summary>
    public bool CheckRecvData(Controller controller, byte[] packet, int length)
    {
      return false;
    }

    /// <summary>
    /// PrintLogData uses this width for the title row.
    /// </summary>
    public int GetPrintPageWidth()
    {
      return 200;
    }


    /// <summary>
    /// print daily log
    /// </summary>
    /// <param name="g"></param>
    /// <param name="controller"></param>
    /// <param name="leftOffset"></param>
    /// <param name="PageNo"></param>
    public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
    {
      // Draws the title row, the temper header, and the setting and measure headers, then one row
      // per record for the given page. A set record shows guide and avg as text; otherwise it
      // shows two empty boxes.
      int topOffset = 70;
      int pageWidth = GetPrintPageWidth();
      int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

      // This test runs before PageNo is decremented, so it compares the 1-based page number with
      // the page count.
      if (PageNo == DAILY_REPORT_PAGE_COUNT)
        count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

      // _전체 페이지 수에서 1페이지를 제외하면 0페이지부터 시작이 되므로 인덱스를 맞추기 위해 차감 
      if (PageNo != 0)
        PageNo--;

      // After the shift, pages 0 and 1 both start at record 0. For example, PageNo 3 becomes 2 and
      // reads from record 2 * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
      DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
      topOffset += 30;

      // The header is mWidth4X wide, which equals the two mUnitWidth2X columns below it.
      DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, mWidth4X, mHeight, mSFAlignmentCenter);
      topOffset += mHeight;
      DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, mUnitWidth2X, mHeight, mSFAlignmentCenter);

      DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + mUnitWidth2X, topOffset, mUnitWidth2X, mHeight, mSFAlignmentCenter);

      topOffset += mHeight;

      // logValues is used without a null check, so it must not be null. When key 220 is missing,
      // the else branch draws count rows of empty boxes.
      if (logValues.ContainsKey(220))
      {
        LogValue[] items = null;
        if (logValues.TryGetValue(220, out items))
        {
          if (items != null)
          {
            for (int k = 0; k < count; k++)
            {
              // The index k + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE must lie inside items
              // for every k below count, including on the final page.
              if (items[k + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
              {
                DrawTextWithRect(items[k + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont,
                                  leftOffset, topOffset, mUnitWidth2X, mHeight, mSFAlignmentCenter);
                DrawTextWithRect(items[k + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                leftOffset + mUnitWidth2X, topOffset, mUnitWidth2X, mHeight, mSFAlignmentCenter);
              }
              else
              {
                // Empty boxes keep the grid the same height whether or not a record is set.
                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, mUnitWidth2X, mHeight);
                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + mUnitWidth2X, topOffset, mUnitWidth2X, mHeight);
              }
              topOffset += mHeight;
            }
          }
        }
      }
      else
      {
        for (int k = 0; k < count; k++)
        {
          g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, mUnitWidth2X, mHeight);
          g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + mUnitWidth2X, topOffset, mUnitWidth2X, mHeight);
          topOffset += mHeight;
        }
      }
    }




    #region for detail view
    public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
    {
      // Creates a new view on every call and runs InitializeUI before handing it out.
      DetailView.BaseDetailView detailView = new DetailView.DV_ECPAN_V100(controller);
      detailView.InitializeUI();
      return detailView;
    }
    #endregion

    #region controlleritem
    public XControls.ControllerItem GetControllerItem(Controller controller)
    {
      XControls.LGControllerItem controllerItem = null;

      // Builds 24 labels, FAN1 to FAN6 for each of groups A to D, each with an empty second
      // string.
      controllerItem = new XControls.LGControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                  "FAN1", "",
                                                  "FAN2", "",
                                                  "FAN3", "",
                                                  "FAN4", "",
                                                  26,
                                                  "FAN5", "",
                                                  "FAN6", "",
                                                  "FAN1", "",
                                                  "FAN2", "",
                                                  "FAN3", "",
                                                  "FAN4", "",
                                                  "FAN5", "",
                                                  "FAN6", "",
                                                  "FAN1", "",
                                                  "FAN2", "",
                                                  "FAN3", "",
                                                  "FAN4", "",
                                                  "FAN5", "",
                                                  "FAN6", "",
                                                  "FAN1", "",
                                                  "FAN2", "",
                                                  "FAN3", "",
                                                  "FAN4", "",
                                                  "FAN5", "",
                                                  "FAN6", "",
                                                  false, false, false);

      // All 24 visibility flags start true. UpdateUIForControllerItem then sets each group's flags
      // from the packet.
      controllerItem.IsShowValue1 = true;
      controllerItem.IsShowValue2 = true;
      controllerItem.IsShowValue3 = true;
      controllerItem.IsShowValue4 = true;
      controllerItem.IsShowValue5 = true;
      controllerItem.IsShowValue6 = true;

      controllerItem.BIsShowValue1 = true;
      controllerItem.BIsShowValue2 = true;
      controllerItem.BIsShowValue3 = true;
      controllerItem.BIsShowValue4 = true;
      controllerItem.BIsShowValue5 = true;
      controllerItem.BIsShowValue6 = true;

      controllerItem.CIsShowValue1 = true;
      controllerItem.CIsShowValue2 = true;
      controllerItem.CIsShowValue3 = true;
      controllerItem.CIsShowValue4 = true;
      controllerItem.CIsShowValue5 = true;
      controllerItem.CIsShowValue6 = true;

      controllerItem.DIsShowValue1 = true;
      controllerItem.DIsShowValue2 = true;
      controllerItem.DIsShowValue3 = true;
      controllerItem.DIsShowValue4 = true;
      controllerItem.DIsShowValue5 = true;
      controllerItem.DIsShowValue6 = true;

      return controllerItem;
    }

    public void NoReplyForControllerItem(ControllerItem item, Controller controller)
    {
      // Returns at once when the item is not an LGControllerItem. It changes nothing on the item
      // in either case.
      LGControllerItem ecpanItem = item as LGControllerItem;
      if (ecpanItem == null)
      {
        return;
      }

    }

    /// <summary>
    /// For each of the four groups, reads a register and shows the group's six fans only when it
    /// equals exactly 1. Each shown fan gets the warning text when its warning bit is set, and
    /// otherwise its RPM value. Any other register value hides all six fans of that group.
    /// </summary>
    public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
    {
      byte[] data = new byte[2];

      LGControllerItem ecpanItem = item as LGControllerItem;
      if (ecpanItem == null)
      {
        return;
      }

      // 0x0105 is register 261, the group A run register that RunControl writes with mask 1. It is
      // read again before each fan, and the same packet gives the same value each time.
      short count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        // The warning bits are the ones CheckWarningData turns into keys 6 to 11 for group A.
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0001) > 0)
        {
          ecpanItem.Value1Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          // 0x00DE to 0x00E3 are addresses 222 to 227. The value is read as signed 16 bits, so
          // 1500 is shown as "1500RPM".
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00DE);
          ecpanItem.Value1Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue1 = true;
      }
      else
      {
        ecpanItem.IsShowValue1 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0002) > 0)
        {
          ecpanItem.Value2Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00DF);
          ecpanItem.Value2Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue2 = true;
      }
      else
      {
        ecpanItem.IsShowValue2 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0004) > 0)
        {
          ecpanItem.Value3Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E0);
          ecpanItem.Value3Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue3 = true;
      }
      else
      {
        ecpanItem.IsShowValue3 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0008) > 0)
        {
          ecpanItem.Value4Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E1);
          ecpanItem.Value4Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue4 = true;
      }
      else
      {
        ecpanItem.IsShowValue4 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0010) > 0)
        {
          ecpanItem.Value5Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E2);
          ecpanItem.Value5Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue5 = true;
      }
      else
      {
        ecpanItem.IsShowValue5 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0105);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0020) > 0)
        {
          ecpanItem.Value6Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E3);
          ecpanItem.Value6Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.IsShowValue6 = true;
      }
      else
      {
        ecpanItem.IsShowValue6 = false;
      }

      //B GROUP
      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      // Group B takes its show flag from 0x0108 (264), its speeds from 0x00E4 to 0x00E9 (228 to
      // 233), and its warnings from bits 0x0040 to 0x0800 of 0x0102.
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0040) > 0)
        {
          ecpanItem.BValue1Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E4);
          ecpanItem.BValue1Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue1 = true;
      }
      else
      {
        ecpanItem.BIsShowValue1 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0080) > 0)
        {
          ecpanItem.BValue2Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E5);
          ecpanItem.BValue2Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue2 = true;
      }
      else
      {
        ecpanItem.BIsShowValue2 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0100) > 0)
        {
          ecpanItem.BValue3Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E6);
          ecpanItem.BValue3Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue3 = true;
      }
      else
      {
        ecpanItem.BIsShowValue3 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0200) > 0)
        {
          ecpanItem.BValue4Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E7);
          ecpanItem.BValue4Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue4 = true;
      }
      else
      {
        ecpanItem.BIsShowValue4 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0400) > 0)
        {
          ecpanItem.BValue5Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E8);
          ecpanItem.BValue5Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue5 = true;
      }
      else
      {
        ecpanItem.BIsShowValue5 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x0108);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x0800) > 0)
        {
          ecpanItem.BValue6Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00E9);
          ecpanItem.BValue6Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.BIsShowValue6 = true;
      }
      else
      {
        ecpanItem.BIsShowValue6 = false;
      }


      //C GROUP
      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      // Group C takes its show flag from 0x010B (267) and its speeds from 0x00EA to 0x00EF (234 to
      // 239). Fans 1 to 4 use the top four bits of 0x0102.
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x1000) > 0)
        {
          ecpanItem.CValue1Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00EA);
          ecpanItem.CValue1Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue1 = true;
      }
      else
      {
        ecpanItem.CIsShowValue1 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x2000) > 0)
        {
          ecpanItem.CValue2Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00EB);
          ecpanItem.CValue2Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue2 = true;
      }
      else
      {
        ecpanItem.CIsShowValue2 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x4000) > 0)
        {
          ecpanItem.CValue3Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00EC);
          ecpanItem.CValue3Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue3 = true;
      }
      else
      {
        ecpanItem.CIsShowValue3 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0102);
        if ((warning & 0x8000) > 0)
        {
          ecpanItem.CValue4Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00ED);
          ecpanItem.CValue4Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue4 = true;
      }
      else
      {
        ecpanItem.CIsShowValue4 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      if (count == 1)
      {
        // Group C fans 5 and 6 take their warning bits from 0x0103, as keys 22 and 23 do in
        // CheckWarningData.
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0001) > 0)
        {
          ecpanItem.CValue5Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00EE);
          ecpanItem.CValue5Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue5 = true;
      }
      else
      {
        ecpanItem.CIsShowValue5 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010B);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0002) > 0)
        {
          ecpanItem.CValue6Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00EF);
          ecpanItem.CValue6Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.CIsShowValue6 = true;
      }
      else
      {
        ecpanItem.CIsShowValue6 = false;
      }


      //D GROUP
      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      // Group D takes its show flag from 0x010E (270), its speeds from 0x00F0 to 0x00F5 (240 to
      // 245), and its warnings from bits 0x0004 to 0x0080 of 0x0103.
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0004) > 0)
        {
          ecpanItem.DValue1Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F0);
          ecpanItem.DValue1Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue1 = true;
      }
      else
      {
        ecpanItem.DIsShowValue1 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0008) > 0)
        {
          ecpanItem.DValue2Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F1);
          ecpanItem.DValue2Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue2 = true;
      }
      else
      {
        ecpanItem.DIsShowValue2 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0010) > 0)
        {
          ecpanItem.DValue3Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F2);
          ecpanItem.DValue3Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue3 = true;
      }
      else
      {
        ecpanItem.DIsShowValue3 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0020) > 0)
        {
          ecpanItem.DValue4Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F3);
          ecpanItem.DValue4Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue4 = true;
      }
      else
      {
        ecpanItem.DIsShowValue4 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0040) > 0)
        {
          ecpanItem.DValue5Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F4);
          ecpanItem.DValue5Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue5 = true;
      }
      else
      {
        ecpanItem.DIsShowValue5 = false;
      }

      count = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
      if (count == 1)
      {
        ushort warning = CalAddress.mGetConverterAddrToUInt16(packet, 0x0103);
        if ((warning & 0x0080) > 0)
        {
          ecpanItem.DValue6Current = string.Format("{0}", Res2Str("warning"));
        }
        else
        {
          short value = CalAddress.mGetConverterAddrToInt16(packet, 0x00F5);
          ecpanItem.DValue6Current = string.Format("{0}{1}", value, "RPM");
        }
        ecpanItem.DIsShowValue6 = true;
      }
      else
      {
        ecpanItem.DIsShowValue6 = false;
      }

      // Run and warning state are copied from the controller, not decoded from this packet.
      // Connected is set true on every update.
      item.IsRunning = controller.IsRunning;
      item.IsWarning = controller.IsWarning;
      item.IsConnected = true;
    }
    #endregion

    #region plan
    public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
    {
      // Passes the panel, controller and packet to the shared BaseFPPProcess instance and adds
      // nothing specific to this controller.
      XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
    }
    #endregion


    /// <summary>
    /// All five writes use the same bRun. Register 260 is changed at mask 2, while the group run
    /// registers 261, 264, 267 and 270 (groups A to D) are changed at mask 1.
    /// </summary>
    public void RunControl(Controller controller, bool bRun)
    {
      // EC팬의 경우 real run은 2개이다.
      XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 260, 2, bRun, "Run", "Stop");

      // Each group write uses mask 1 on registers 261, 264, 267 and 270. UpdateUIForControllerItem
      // reads these same registers as 0x0105, 0x0108, 0x010B and 0x010E and shows a group only
      // when its value is exactly 1.
      XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 261, 1, bRun, "Run", "Stop");
      XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 264, 1, bRun, "Run", "Stop");
      XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 267, 1, bRun, "Run", "Stop");
      XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 270, 1, bRun, "Run", "Stop");
    }

    public void SetClock(Controller controller)
    {
    }

    /// <summary>
    /// ICTData를 export한다.
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="list"></param>
    public override void ExportICTData(Controller controller, List<ICTData> list)
    {
      // Adds an ES01 record only while the controller is connected. It adds an EC08 run state
      // record on every call, so a connected controller yields two records and a disconnected one
      // yields one.
      ICTData eqp;
      if (controller.IsConnected)
      {
        // 측정온도
        eqp = new ICTData();
        eqp.EQPCode = ICTData.EQPCODE.ES01;
        eqp.EQPName = controller.Name;
        eqp.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
        // One decimal place: a raw value of 253 gives "25.3". Val2 uses recent_data[73] on the
        // same scale.
        eqp.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
        eqp.Val2 = string.Format("{0:F1}", controller.recent_data[73] * 0.1);
        eqp.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        if (controller.additional_List.ContainsKey(ADDITIONALDATA_STALL_TYPE))
        {
          // The cast needs the stored value to be a string or null; any other type throws
          // InvalidCastException.
          eqp.StallTypeCode = (string)controller.additional_List[ADDITIONALDATA_STALL_TYPE];
        }
        list.Add(eqp);
      }

      eqp = new ICTData();
      eqp.EQPCode = ICTData.EQPCODE.EC08;
      eqp.EQPName = controller.Name;
      eqp.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
      // "1" only when the controller is both connected and running, otherwise "0".
      eqp.Val1 = (controller.IsConnected && controller.IsRunning ? "1" : "0");
      eqp.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
      if (controller.additional_List.ContainsKey(ADDITIONALDATA_STALL_TYPE))
      {
        eqp.StallTypeCode = (string)controller.additional_List[ADDITIONALDATA_STALL_TYPE];
      }
      list.Add(eqp);
    }

    /// <summary>
    /// Controller 인스턴스 생성 후 초기화 하도록 호출됨
    /// </summary>
    /// <param name="controller">초기화 대상 컨테이너</param>
    public override void InitAdditionalData(Controller controller)
    {
      // Makes sure the stall_type key exists right after the controller is created.
      UpdateDictionaryValue(controller.additional_List, ADDITIONALDATA_STALL_TYPE, "");
    }

    /// <summary>
    /// 컨트롤러 부가 데이터 설정. 컨트롤러 리스트의 획득 정보 갱신시 호출됨.
    /// </summary>
    /// <param name="controller">설정 대상 컨트롤러</param>
    /// <param name="key">설정 컨트롤러의 부가정보 Key</param>
    /// <param name="data">설정 데이터</param>
    public override void SetAdditionalData(Controller controller, string key, object data)
    {
      // Only stall_type keeps the given data. Any other key is stored with a null value, which
      // overwrites whatever it held; for example, key "foo" with data 5 leaves
      // additional_List["foo"] null.
      object objValue = null;

      switch (key)
      {
        case ADDITIONALDATA_STALL_TYPE:
          objValue = data;
          break;
      }

      if (controller.additional_List.ContainsKey(key))
      {
        controller.additional_List[key] = objValue;
      }
      else
      {
        controller.additional_List.Add(key, objValue);
      }
    }

    /// <summary>
    /// 컨트롤러 부가 데이터 확인
    /// </summary>
    /// <param name="controller">컨트롤러</param>
    /// <param name="key">확인할 Key</param>
    /// <returns>확인되는 경우 데이터, 확인되지 않는 경우 Empty String</returns>
    public override string GetAdditionalData(Controller controller, string key)
    {
      // Only stall_type returns its stored value, which is null if null was stored. Every other
      // key returns string.Empty even when it is present.
      if (controller.additional_List.ContainsKey(key))
      {
        object objValue = controller.additional_List[key];
        switch (key)
        {
          case ADDITIONALDATA_STALL_TYPE:
            return (string)objValue;
        }
      }

      return string.Empty;
    }
  }
}
