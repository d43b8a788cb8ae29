/*
 * Provides the shared base for process-protocol classes: helpers that turn a controller's logged
 * values into a printed daily report (System.Drawing), an Excel daily sheet (EPPlus) and trend
 * statistics, plus Modbus request builders and per-controller key/value storage. Samples flow into
 * controller.loggingDataForStatus through the Accum* methods, and StatTrendData or AddTrendItem
 * later reduce them to rounded max/avg/min entries in a TrendLogItems. The report helpers read
 * Common.LogValue arrays keyed by register address, 144 records per day. The drawing and Excel
 * paths write one address column at a time. Fonts, the centred StringFormat and the Excel colours
 * are static, so every instance and subclass shares them.
 */
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Media;
using Util;
using Brushes = System.Drawing.Brushes;
using Color = System.Windows.Media.Color;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Subclasses supply the protocol-specific item lists and override the virtual hooks; the
    /// helpers here only format, accumulate and encode.
    /// </summary>
    public class BaseProcessProtocolData
    {
        /// <summary>
        /// Pixel offsets of the printed report's top-left corner on the page.
        /// </summary>
        protected const int BASE_LEFT_OFFSET = 50;
        protected const int BASE_TOP_OFFSET = 70;

        protected const int NORMAL_CELL_WIDTH = 50;
        /// <summary>
        /// Twice a normal cell, the width of a setting+measure pair; PrintLogDataItem draws such a
        /// pair as two 50-pixel cells side by side.
        /// </summary>
        protected const int CELL_WIDTH_WITH_SETTING = 50 * 2;
        protected const int CELL_HEIGHT = 20;
        /// <summary>
        /// 20 + 20 / 2 = 30 pixels, one and a half rows.
        /// </summary>
        protected const int CONTROLLER_NAME_CELL_HEIGHT = CELL_HEIGHT + CELL_HEIGHT / 2;

        /// <summary>
        /// Six header rows sit above the data, which is why ExcelPrintLogValues writes record index
        /// 0 at Excel row 0 + 7.
        /// </summary>
        protected const int DAILY_REPORT_HEADER_ROW_COUNT = 6; 

        /// <summary>
        /// Each font getter below creates its Arial font on first use and caches it in a static
        /// field, so all instances draw with the same Font object.
        /// </summary>
        protected Font mTitleFont
        {
            get
            {
                if (_mTitleFont == null)
                    _mTitleFont = new System.Drawing.Font("Arial", 12);

                return _mTitleFont;
            }
        }

        protected Font mControllerNameFont
        {
            get
            {
                if (_mControllerNameFont == null)
                    _mControllerNameFont = new System.Drawing.Font("Arial", 8);

                return _mControllerNameFont;
            }
        }

        protected Font mNormalFont
        {
            get
            {
                if (_mNormalFont == null)
                    _mNormalFont = new System.Drawing.Font("Arial", 7);

                return _mNormalFont;
            }
        }

        protected Font mTimeFont
        {
            get
            {
                if (_mTimeFont == null)
                    _mTimeFont = new System.Drawing.Font("Arial", 6);

                return _mTimeFont;
            }
        }

        /// <summary>
        /// The one StringFormat every data cell uses: text is centred both ways, and a value too
        /// wide for its cell is cut with an ellipsis rather than spilling into the next cell.
        /// </summary>
        protected StringFormat mSFAlignmentCenter
        {
            get
            {
                // A plain null check with no lock guards each lazy creation.
                if (_mSFAlignmentCenter == null)
                {
                    _mSFAlignmentCenter = new StringFormat();
                    _mSFAlignmentCenter.Alignment = StringAlignment.Center;
                    _mSFAlignmentCenter.LineAlignment = StringAlignment.Center;
                    _mSFAlignmentCenter.Trimming = StringTrimming.EllipsisCharacter;
                }
                return _mSFAlignmentCenter;
            }
            
        }

        private static Font _mTitleFont;
        private static Font _mControllerNameFont;
        private static Font _mNormalFont;
        private static Font _mTimeFont;
        private static StringFormat _mSFAlignmentCenter;

        protected List<MeasurementItem> _mi;
        protected List<PollingItem> _polling;
        protected Dictionary<UInt16, SettingItem> _setting_items;
        protected List<AlarmItems> _alarm_items;

        /// <summary>
        /// The border and the text use the same rectangle, so a centred StringFormat places the
        /// text in the middle of the frame it has just drawn.
        /// </summary>
        protected void DrawTextWithRect(String text, Graphics g, Font font, int x, int y, int width, int height, StringFormat sf)
        {
            Rectangle rect = new Rectangle(x, y, width, height);
            g.DrawRectangle(Pens.Black, rect);
            g.DrawString(text, font, Brushes.Black, rect, sf);
        }

        /// <summary>
        /// Reduces one accumulated LogItem to a trend entry with max and min rounded to one
        /// decimal. Example: sum 125 over count 6 gives 20.833, stored as 20.8.
        /// </summary>
        protected void AddTrendItem(Common.TrendLogItems trends, Common.LogItem logItem, UInt16 address, Boolean bUsedGuide = false, Double dSetValue = 0)
        {
            // An empty LogItem adds nothing, which also keeps the average from dividing by zero.
            if (logItem.count > 0)
            {
                double avg = Math.Round((double)logItem.sum / (double)logItem.count, 1);
                // The argument order TrendLogItems expects is max, avg, min, then the set value
                // and the guide flag.
                trends.AddTrendItem(address,
                Math.Round(logItem.max, 1),
                avg,
                Math.Round(logItem.min, 1),
                dSetValue, bUsedGuide);
            }
        }

        /// <summary>
        /// These are public static fields, not constants, so any code can reassign them; the paging
        /// in PrintLogDataItem and PrintLogManyDataItem reads them on every call. Four full pages
        /// of 32 plus a final page of 16 cover all 144 records.
        /// </summary>
        public  static int DAILY_REPORT_TOTAL_RECORD_COUNT = 24 * 6;     // 24 Hours, 10 minutes per LogItem ==> 144 per day 
        public  static int DAILY_REPORT_RECORD_COUNT_PER_PAGE = 32;                                         // 32 items per page
        public  static int DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE = 24 * 6 - 32 * 4;                       // 16 items for final page
        public  static int DAILY_REPORT_PAGE_COUNT = 5; // 5 pages for report

        /// <summary>
        /// One cell of the printed daily report: a normal cell, NORMAL_CELL_WIDTH by CELL_HEIGHT.
        /// </summary>
        public const int DAILY_REPORT_COLUMN_WIDTH = NORMAL_CELL_WIDTH;
        public const int DAILY_REPORT_COLUMN_HEIGHT = CELL_HEIGHT;

        /// <summary>
        /// The daily Excel sheet runs the 144 records down the rows: the controller name sits on
        /// row 4, the item names on row 5, the setting/measure labels on row 6 and record 0 on
        /// row 7 (as ExcelDrawTrendItem and ExcelPrintLogValues place them). The controller block
        /// is framed from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        public const int DAILY_REPORT_BASE_COLUMN = 4;
        public const int DAILY_REPORT_COLUMN_DATE = 4;
        public const int DAILY_REPORT_COL_OFFSET = 5;
        public const int DAILY_REPORT_FIRST_ITEM_COLUMN = 6;
        public const int EXCEL_CONTROLLER_COLUMN_INDEX = 4;
        public const int EXCEL_CONTROLLER_COLUMN_INDEX_DATA = 7;
        /// <summary>
        /// Columns one controller block of five items takes, so the next block starts after it.
        /// </summary>
        public const int EXCEL_CONTROLLER_REPORT_OFFSET = 5;

        /// <summary>
        /// Register blocks polled as a whole: 100 registers from 200, then the block from 300.
        /// </summary>
        public const int CONVERTER_ADDRESS_200 = 200;
        public const int CONVERTER_ADDRESS_300 = 300;
        public const int DATA_COUNT_100 = 100;
        

        /// <summary>
        /// Excel colours are kept as System.Windows.Media.Color and are converted to
        /// System.Drawing.Color inside SetExcelText, because EPPlus SetColor takes the
        /// System.Drawing type.
        /// </summary>
        protected static Color excelFontColor = Color.FromRgb(0, 0, 0);
        protected static Color excelCellColor = Color.FromRgb(216,216,216);
        protected static Color excelCellColor2 = Color.FromRgb(255, 255, 255);
        protected static Color excelCellColor3 = Color.FromRgb(0, 255, 255);
        protected static Color excelCellColor4 = Color.FromRgb(80, 208, 146);
        protected static Color excelCellColor5 = Color.FromRgb(149, 151, 217);
        protected static Color excelCellColor6 = Color.FromRgb(227, 180, 141);
        protected static Color excelCellColor7 = Color.FromRgb(128, 128, 226);
        protected static Color excelCellColor8 = Color.FromRgb(255, 227, 255);
        protected static Color excelCellColor9 = Color.FromRgb(85, 255, 255);
        protected static Color excelCellColor10 = Color.FromRgb(255, 255, 82);
        protected static Color excelCellColor11 = Color.FromRgb(240, 128, 240);
        protected static Color excelCellColor12 = Color.FromRgb(80, 162, 128);
        /// <summary>
        /// Applies the style and the value to one cell or range in a single call. The colours
        /// arrive by ref only so the static colour fields can be passed without a copy; they are
        /// read, never written.
        /// </summary>
        protected void SetExcelText(OfficeOpenXml.ExcelWorksheet ws, string cellRange,
             float fontSize, string fontName, Boolean bBold, ref Color fontColor, ref Color cellColor,
             OfficeOpenXml.Style.ExcelHorizontalAlignment horz, OfficeOpenXml.Style.ExcelVerticalAlignment vert,
            object value)
        {
            // With no worksheet the call does nothing, and no cell is styled or filled.
            if (ws == null) return;

            Font font = new Font("Arial", 22, FontStyle.Regular);
            // A size of 0 or less leaves the cell's current font size unchanged.
            if (fontSize > 0) ws.Cells[cellRange].Style.Font.Size = fontSize;
            // A non-blank fontName applies the local Arial font through SetFromFont after the size
            // was set. Every call in this file passes "", so that branch is skipped and fontSize
            // stands.
            if (fontName.Trim().Length > 0) ws.Cells[cellRange].Style.Font.SetFromFont(font);
            if (bBold) ws.Cells[cellRange].Style.Font.Bold = true;

            System.Drawing.Color color = System.Drawing.Color.FromArgb(fontColor.A, fontColor.R, fontColor.G, fontColor.B);
            ws.Cells[cellRange].Style.Font.Color.SetColor(color);


            System.Drawing.Color color2 = System.Drawing.Color.FromArgb(cellColor.A, cellColor.R, cellColor.G, cellColor.B);
            // The fill must be Solid before BackgroundColor has a visible effect.
            ws.Cells[cellRange].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
            ws.Cells[cellRange].Style.Fill.BackgroundColor.SetColor(color2);

            ws.Cells[cellRange].Style.HorizontalAlignment = horz;
            ws.Cells[cellRange].Style.VerticalAlignment = vert;

            

            // The value is written last, once the range is fully styled.
            ws.Cells[cellRange].Value = value;
        }


        /// <summary>
        /// Writes the header of one item column pair at Excel column datum: the item name goes on
        /// row 5 and, for a guided item, the "setting" and "measure" labels go on row 6. This
        /// matches ExcelPrintLogValues writing guide and avg into columns datum and datum + 1.
        /// </summary>
        protected void ExcelDrawTrendItem(OfficeOpenXml.ExcelWorksheet ws, int datum, string name, ref Color color, Boolean bGuide = false)
        {
            string excelCell = string.Empty;
            if (bGuide)
            {
                // A guided item takes two columns, so its name is merged across row 5, from column
                // datum to column datum + 1.
                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, datum + 1);
                ws.Cells[excelCell].Merge = true;
                SetExcelText(ws, excelCell,
                10, "", false, ref excelFontColor, ref color,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                name);

                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum);
                SetExcelText(ws, excelCell,
                    9, "", false, ref excelFontColor, ref excelCellColor5,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    Res2Str("setting"));
                // Both columns of the pair are narrowed to 6.63 so the two values fit side by
                // side.
                ws.Column(datum).Width = 6.63;


                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum + 1);
                SetExcelText(ws, excelCell,
                    9, "", false, ref excelFontColor, ref excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
                ws.Column(datum + 1).Width = 6.63;

                // A dotted right border runs between the setting and measure columns, from row 6
                // down to row CONTROLLER_NAME_CELL_HEIGHT (30). The thin border on the next
                // statement closes the pair.
                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, CONTROLLER_NAME_CELL_HEIGHT, datum);
                ws.Cells[excelCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum + 1, CONTROLLER_NAME_CELL_HEIGHT, datum + 1);
                ws.Cells[excelCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
            else
            {
                // An unguided item takes one column, and its name is merged down rows 5 and 6,
                // since it has no label row.
                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, datum);
                ws.Cells[excelCell].Merge = true;
                SetExcelText(ws, excelCell,
                10, "", false, ref excelFontColor, ref color,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                name);

                excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, CONTROLLER_NAME_CELL_HEIGHT, datum);
                ws.Cells[excelCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
               

            }
        }

        /// <summary>
        /// Writes up to 144 records for one address, starting at Excel row 7. With bUsedSetup the
        /// guide value goes into col and the average into col + 1; otherwise the average goes into
        /// col alone.
        /// </summary>
        protected void ExcelPrintLogValues(OfficeOpenXml.ExcelWorksheet ws, Dictionary<UInt16, Common.LogValue[]> logValues, 
            UInt16 address, int col, Boolean bUsedSetup = false)
        {
            // An address with no entry, or a null array, writes nothing, and the header cells stay
            // as ExcelDrawTrendItem left them.
            if (logValues.ContainsKey(address))
            {
                string excelCell;
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(address, out logValue))
                {
                    if (logValue != null)
                    {
                        // The loop indexes records 0 to 143, so each stored array must hold at
                        // least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        for (int row = 0; row < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            // Records whose bSet is false leave their cells untouched, neither
                            // filled nor styled.
                            if (logValue[row].bSet)
                            {
                                if (bUsedSetup)
                                {
                                    excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(row + 7, col);
                                    SetExcelText(ws, excelCell,
                                        8, "", false, ref excelFontColor, ref excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                        logValue[row].guide);

                                    excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(row + 7, col + 1);
                                    SetExcelText(ws, excelCell,
                                        8, "", false, ref excelFontColor, ref excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                        logValue[row].avg); // 실제값
                                }
                                else
                                {
                                    excelCell = OfficeOpenXml.ExcelCellBase.GetAddress(row + 7, col);
                                    SetExcelText(ws, excelCell,
                                        8, "", false, ref excelFontColor, ref excelCellColor2,
                                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                        logValue[row].avg); // 실제값
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the four corner addresses and styles the four edges as separate ranges. Example:
        /// corners B4, F4, B150 and F150 style the left edge over B4:B150, the top over B4:F4, the
        /// right over F4:F150 and the bottom over B150:F150.
        /// </summary>
        protected void SetBorderAround(OfficeOpenXml.ExcelWorksheet ws, string leftTop, string rightTop, string leftBottom, string rightBottom, OfficeOpenXml.Style.ExcelBorderStyle bdStyle)
        {
            if (ws == null) return;
            ws.Cells[leftTop+":"+ leftBottom].Style.Border.Left.Style = bdStyle;
            ws.Cells[leftTop + ":" + rightTop].Style.Border.Top.Style = bdStyle;
            ws.Cells[rightTop + ":" + rightBottom].Style.Border.Right.Style = bdStyle;
            ws.Cells[leftBottom + ":" + rightBottom].Style.Border.Bottom.Style = bdStyle;
        }

        /// <summary>
        /// Looks up the UI text for key through the XLanguage singleton; the Excel headers use it
        /// for the "setting" and "measure" labels.
        /// </summary>
        public String Res2Str(string key)
        {
            return XLanguage.XLang.Instance.Res2Str(key);
        }

        protected enum POLLNIG_PACKET_SPLIT_POS
        {
            HEAD = 0,
            MID = 1,
            TAIL = 2
        };


        /// <summary>
        /// Draws 24 rows of 20 pixels for one address, going down from y_offset. With bUseSetup
        /// each row is a guide cell and an average cell, each 50 wide; otherwise it is a single
        /// average cell.
        /// </summary>
        protected void PrintLogDataItem(System.Drawing.Graphics g, UInt16 address, 
            Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int y_offset, Boolean bUseSetup)
		{
            // An address missing from logValues still gets its empty grid (the else branch), so
            // the table keeps its shape. A present key whose array is null draws nothing at all.
            if(logValues.ContainsKey(address))
            {
                Common.LogValue[] logValue = null;
                if(logValues.TryGetValue(address, out logValue))
                {
                    if (logValue != null)
                    {
                        if (bUseSetup)
                        {
                            for (int row = 0; row < 24; row++)
                            {
                                // A record without bSet is drawn as empty frames of the same size,
                                // keeping the grid continuous.
                                if (logValue[row].bSet)
                                {
                                    DrawTextWithRect(logValue[row].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                    DrawTextWithRect(logValue[row].avg.ToString(), g, mTimeFont, leftOffset + 50, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);
                                    g.DrawRectangle(Pens.Black, leftOffset + 50, y_offset, 50, CELL_HEIGHT);
                                }

                                y_offset += CELL_HEIGHT;
                            }
                        }
                        else
                        {
                            for (int row = 0; row < 24; row++)
                            {
                                if (logValue[row].bSet)
                                    DrawTextWithRect(logValue[row].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                else
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);

                                y_offset += CELL_HEIGHT;
                            }
                           
                        }
                    }
                }
            }
            else
            {
                if (bUseSetup)
                {
                    for (int row = 0; row < 24; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);
                        g.DrawRectangle(Pens.Black, leftOffset + 50, y_offset, 50, CELL_HEIGHT);

                        y_offset += CELL_HEIGHT;
                    }
                }
                else
                {
                    for (int row = 0; row < 24; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);
                        y_offset += CELL_HEIGHT;
                    }
                }
            }
		}


        /// <summary>
        /// Paged variant for the five-page daily report. PageNo 1 to 4 draw 32 records and PageNo 5
        /// draws 16. The start index is (PageNo - 1) * 32. Example: page 5 draws records 128 to
        /// 143, and page 3 draws records 64 to 95.
        /// </summary>
        protected void PrintLogDataItem(System.Drawing.Graphics g, UInt16 address,
            Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int y_offset, Boolean bUseSetup, int PageNo)
        {
            int totalNo = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page test runs before PageNo is decremented, so it compares against the
            // 1-based page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) totalNo = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo 0 is not decremented, and it reads 32 records from index 0, the same as page
            // 1.
            if (PageNo != 0) PageNo--;
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(address, out logValue))
                {
                    if (logValue != null)
                    {
                        if (bUseSetup)
                        {
                            for (int row = 0; row < totalNo; row++)
                            {
                                if (logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                                {
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);
                                    g.DrawRectangle(Pens.Black, leftOffset + 50, y_offset, 50, CELL_HEIGHT);
                                }
                                y_offset += CELL_HEIGHT;
                            }
                        }
                        else
                        {
                            for (int row = 0; row < totalNo; row++)
                            {
                                if (logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 50, CELL_HEIGHT, mSFAlignmentCenter);
                                else
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);

                                y_offset += CELL_HEIGHT;
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing address still draws totalNo empty rows, so every column on the page
                // has the same height.
                if (bUseSetup)
                {
                    for (int row = 0; row < totalNo; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT);
                        g.DrawRectangle(Pens.Black, leftOffset + 50, y_offset, 50, CELL_HEIGHT);
                        y_offset += CELL_HEIGHT;
                    }
                }
                else
                {
                    for (int row = 0; row < totalNo; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, CELL_HEIGHT); 
                        y_offset += CELL_HEIGHT;
                    }
                }
            }
        }


        /// <summary>
        /// The same paging as the 1-based overload of PrintLogDataItem, but with cells 45 pixels
        /// wide, so that more item columns fit across a page.
        /// </summary>
        protected void PrintLogManyDataItem(System.Drawing.Graphics g, UInt16 address,
            Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int y_offset, Boolean bUseSetup, int PageNo)
        {
            int totalNo = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) totalNo = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0) PageNo--;
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] logValue = null;
                if (logValues.TryGetValue(address, out logValue))
                {
                    if (logValue != null)
                    {
                        if (bUseSetup)
                        {
                            for (int row = 0; row < totalNo; row++)
                            {
                                if (logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                                {
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 45, CELL_HEIGHT, mSFAlignmentCenter);
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 45, y_offset, 45, CELL_HEIGHT, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 45, CELL_HEIGHT);
                                    g.DrawRectangle(Pens.Black, leftOffset + 45, y_offset, 45, CELL_HEIGHT);
                                }
                                y_offset += CELL_HEIGHT;
                            }
                        }
                        else
                        {
                            for (int row = 0; row < totalNo; row++)
                            {
                                if (logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                                    DrawTextWithRect(logValue[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 45, CELL_HEIGHT, mSFAlignmentCenter);
                                else
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 45, CELL_HEIGHT);

                                y_offset += CELL_HEIGHT;
                            }
                        }
                    }
                }
            }
            else
            {
                if (bUseSetup)
                {
                    for (int row = 0; row < totalNo; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 45, CELL_HEIGHT);
                        g.DrawRectangle(Pens.Black, leftOffset + 45, y_offset, 45, CELL_HEIGHT);
                        y_offset += CELL_HEIGHT;
                    }
                }
                else
                {
                    for (int row = 0; row < totalNo; row++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 45, CELL_HEIGHT);
                        y_offset += CELL_HEIGHT;
                    }
                }
            }
        }
        
        /// <summary>
        /// Inserts or overwrites, so updating the same key twice never throws.
        /// </summary>
        protected void UpdateDictionaryValue(Dictionary<string, object> list, string key, object value)
        {
            // base-class를 통해서 들어오므로, 각 protocol에서 정한 가장 기본적인 항목만 update된다.
            // AddItem으로 추가된 항목이나 custom protocol에서 update되는 항목은 각 protocol-class에서 update를 진행해야 한다.
            if (list.ContainsKey(key)) list[key] = value;
            else list.Add(key, value);
        }
        /// <summary>
        /// Empty in the base, so controllers of a protocol without an override get no additional
        /// entries.
        /// </summary>
        public virtual void InitAdditionalData(Common.Controller controller)
        {
        }
        public virtual void IgnoreDBAdditionalData(Common.Controller controller)
        {
        }
        /// <summary>
        /// Inserts or overwrites the entry for key in the controller's additional_List. Any object
        /// may be stored here.
        /// </summary>
        public virtual void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object valueData = null;
            valueData = data;
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = valueData;
            else
                controller.additional_List.Add(key, valueData);
        }

        /// <summary>
        /// A missing key gives an empty string. A stored value must be a string or null, because
        /// the cast throws InvalidCastException for any other type.
        /// </summary>
        public virtual string GetAdditionalData(Common.Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];
                return (string)value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Stores only strings, so GetTempVariableData's cast holds for entries written through
        /// this method.
        /// </summary>
        public virtual void SetTempVariableData(Common.Controller controller, string key, string data)
        {
            object valueData = null;
            valueData = data;
            if (controller.tempVariableList.ContainsKey(key))
                controller.tempVariableList[key] = valueData;
            else
                controller.tempVariableList.Add(key, valueData);
        }

        /// <summary>
        /// A missing key gives an empty string rather than null.
        /// </summary>
        public virtual string GetTempVariableData(Common.Controller controller, string key)
        {
            if (controller.tempVariableList.ContainsKey(key))
            {
                object value = controller.tempVariableList[key];
                return (string)value;
            }

            return string.Empty;
        }

        public virtual void ClearTempVariableData(Common.Controller controller)
        {
            // A controller whose tempVariableList is null is left as it is, with no exception.
            if (controller.tempVariableList != null) controller.tempVariableList.Clear();
        }

        /// <summary>
        /// Protocols without their own floor plan get a new DefaultFloorPlanPanel on each call.
        /// </summary>
        public virtual FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new FPContainer.DefaultFloorPlanPanel();
        }

        /// <summary>
        /// Returns the smallest power of ten m for which multiply * 10^m reaches 1, which is the
        /// number of decimal places a scale factor introduces. Examples: 0.5 gives 1, 0.05 gives 2,
        /// and any multiply of 1 or more gives 0.
        /// </summary>
        protected int MultiplyToRoundNumber(double multiply)
        {
            int m;

            m = 0;
            while (multiply * Math.Pow(10, m) < 1.0)
            {
                m++;
            }
            return m;
        }
        /// <summary>
        /// Resetting count alone is enough to start a new period: the next Accum* call sees count 0
        /// and overwrites max, min and sum with its first sample.
        /// </summary>
        protected void InitTrend(Common.Controller controller, int log_index)
        {
            controller.loggingDataForStatus[log_index].count = 0;
        }
        /// <summary>
        /// Accumulates one raw register sample, recent_data[recent_data_index] times multiply.
        /// Example: raw 253 with multiply 0.1 adds 25.3. The first sample of a period seeds max,
        /// min and sum, and each later one widens the range and adds to sum.
        /// </summary>
        protected void AccumTrend(Common.Controller controller, int recent_data_index, double multiply, int log_index)
        {
            double d;

            d = controller.recent_data[recent_data_index] * multiply;
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = d;
                controller.loggingDataForStatus[log_index].min = d;
                controller.loggingDataForStatus[log_index].sum = d;
            }
            else
            {
                if (d > controller.loggingDataForStatus[log_index].max)
                    controller.loggingDataForStatus[log_index].max = d;
                if (d < controller.loggingDataForStatus[log_index].min)
                    controller.loggingDataForStatus[log_index].min = d;
                controller.loggingDataForStatus[log_index].sum += d;
            }
            controller.loggingDataForStatus[log_index].count++;
        }

        /// <summary>
        /// Same accumulation for a value that is already computed. A NaN is dropped without being
        /// counted, so it cannot turn sum into NaN or leave max and min undefined.
        /// </summary>
        protected void AccumTrendModel(Common.Controller controller, double modeldata, int log_index)
        {
            if (Double.IsNaN(modeldata)) return;

            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = modeldata;
                controller.loggingDataForStatus[log_index].min = modeldata;
                controller.loggingDataForStatus[log_index].sum = modeldata;
            }
            else
            {
                if (modeldata > controller.loggingDataForStatus[log_index].max)
                    controller.loggingDataForStatus[log_index].max = modeldata;
                if (modeldata < controller.loggingDataForStatus[log_index].min)
                    controller.loggingDataForStatus[log_index].min = modeldata;
                controller.loggingDataForStatus[log_index].sum += modeldata;
            }
            controller.loggingDataForStatus[log_index].count++;
        }

        /// <summary>
        /// Same accumulation as AccumTrendModel, but without the NaN check, so the caller must pass
        /// a real number.
        /// </summary>
        protected void AccumTrend_Value(Common.Controller controller, double dValue, int log_index)
        {
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = dValue;
                controller.loggingDataForStatus[log_index].min = dValue;
                controller.loggingDataForStatus[log_index].sum = dValue;
            }
            else
            {
                if (dValue > controller.loggingDataForStatus[log_index].max)
                    controller.loggingDataForStatus[log_index].max = dValue;
                if (dValue < controller.loggingDataForStatus[log_index].min)
                    controller.loggingDataForStatus[log_index].min = dValue;
                controller.loggingDataForStatus[log_index].sum += dValue;
            }
            controller.loggingDataForStatus[log_index].count++;
        }

        /// <summary>
        /// Adds a warning text under key. A key already present, such as the same fault on another
        /// unit, gets the text appended after a comma instead of Add throwing.
        /// </summary>
        protected static void AddWarning(Dictionary<int, string> items, int key, string text)
        {
            string existing;
            if (items.TryGetValue(key, out existing))
                items[key] = existing + ", " + text;
            else
                items.Add(key, text);
        }


        /// <summary>
        /// Decodes a 32-bit float from controller.byte_recent_data using the device's byte order
        /// and register position (address relative to start_address). It then accumulates the float
        /// like AccumTrend does.
        /// </summary>
        protected void AccumFloatTrend(Common.Controller controller, CalAddress.FLOAT_ORDER float_order, UInt16 address, UInt16 start_address, int log_index)
        {
            double d;

            switch (float_order)
            {
                case CalAddress.FLOAT_ORDER.ABCD:
                    d = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, start_address, address);
                    break;
                case CalAddress.FLOAT_ORDER.BADC:
                    d = CalAddress.mGetConverterAddrToFloatBADC(controller.byte_recent_data, start_address, address);
                    break;
                case CalAddress.FLOAT_ORDER.CDAB:
                    d = CalAddress.mGetConverterAddrToFloatCDAB(controller.byte_recent_data, start_address, address);
                    break;
                case CalAddress.FLOAT_ORDER.DCBA:
                    d = CalAddress.mGetConverterAddrToFloatDCBA(controller.byte_recent_data, start_address, address);
                    break;
                // An unknown byte order returns before count is incremented, so that sample is
                // simply not counted.
                default:
                    return;
            }
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = d;
                controller.loggingDataForStatus[log_index].min = d;
                controller.loggingDataForStatus[log_index].sum = d;
            }
            else
            {
                if (d > controller.loggingDataForStatus[log_index].max)
                    controller.loggingDataForStatus[log_index].max = d;
                if (d < controller.loggingDataForStatus[log_index].min)
                    controller.loggingDataForStatus[log_index].min = d;
                controller.loggingDataForStatus[log_index].sum += d;
            }
            controller.loggingDataForStatus[log_index].count++;
        }
        /// <summary>
        /// Closes a period into one trend entry, with max, min and avg rounded to `round` decimals.
        /// Example: max 25.347 with round 1 gives 25.3, and sum 101.2 over count 4 gives avg 25.3.
        /// </summary>
        protected void StatTrendData(Common.Controller controller, Common.TrendLogItems trends, UInt16 address, int log_index, int round = 1, double setting_value = 0, Boolean bValidSettingValue = false)
        {
            double max, min, avg;

            max = 0.0;
            min = 0.0;
            avg = 0.0;
            // A period with no samples adds no entry, and the zero defaults are never used.
            if (controller.loggingDataForStatus[log_index].count > 0)
            {
                max = controller.loggingDataForStatus[log_index].max;
                max = Math.Round(max, round);
                min = controller.loggingDataForStatus[log_index].min;
                min = Math.Round(min, round);
                avg = controller.loggingDataForStatus[log_index].sum / controller.loggingDataForStatus[log_index].count;
                avg = Math.Round(avg, round);
                // The accumulator is not reset here; InitTrend must run before the next period or
                // the samples carry over.
                trends.AddTrendItem(address, max, avg, min, setting_value, bValidSettingValue);
            }
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU request: id, function code, start address, register count
        /// and CRC. Each 16-bit field is written high byte first. Example: start 200 (0x00C8) gives
        /// bytes 0x00 and 0xC8, and count 100 gives 0x00 and 0x64.
        /// </summary>
        protected byte[] MakePollingData(byte id, byte func, UInt16 startAddr, UInt16 count)
        {
            byte[] buf = new byte[8];
            UInt16 a;
            byte[] addr = null;

            buf[0] = id;
            buf[1] = func;
            //start 
            a = startAddr;
            // On a little-endian host, GetBytes returns the low byte first, so index 1 is the high
            // byte.
            addr = BitConverter.GetBytes(a);
            buf[2] = addr[1];
            buf[3] = addr[0];
            //count 
            a = count;
            addr = BitConverter.GetBytes(a);
            buf[4] = addr[1];
            buf[5] = addr[0];
            //crc 
            a = CRC.GetCRC16(buf, 6);
            addr = BitConverter.GetBytes(a);
            buf[6] = addr[1];
            buf[7] = addr[0];

            return buf;
        }
        /// <summary>
        /// Builds a Modbus function-16 (write multiple registers) request starting at address, with
        /// one register per value. A null or empty values returns null instead of a packet.
        /// </summary>
        protected byte[] GetFC16Packet(byte id, UInt16 address, params int[] values)
        {
            if (values == null) return null;
            if (values.Length <= 0) return null;

            ushort byte_count = (ushort)(values.Length * 2);
            // The 9 extra bytes are the 7 header bytes plus 2 CRC bytes. Example: 3 values give a
            // byte_count of 6 and a 15-byte packet, with data at indexes 7 to 12 and the CRC at 13
            // and 14.
            ushort packet_size = (ushort)(byte_count + 9);

            byte[] send_data = new byte[packet_size];

            send_data[0] = id; // slave address
            send_data[1] = 16; // function 16
            byte[] start_address = BitConverter.GetBytes(address);
            send_data[2] = start_address[1];
            send_data[3] = start_address[0];
            start_address = BitConverter.GetBytes((UInt16)values.Length);
            send_data[4] = start_address[1];
            send_data[5] = start_address[0];
            // The byte count must fit in one byte; with more than 127 values only the low 8 bits
            // of byte_count are kept.
            send_data[6] = (byte)byte_count;
            byte[] v;
            int data_pos = 7;
            foreach (int d in values)
            {
                // The cast to Int16 keeps the low 16 bits, so unsigned register values survive.
                // Example: 40000 becomes -25536, whose bytes 0x9C and 0x40 still carry 40000.
                v = BitConverter.GetBytes((Int16)d);
                send_data[data_pos] = v[1];
                send_data[data_pos + 1] = v[0];
                data_pos = data_pos + 2;
            }

            // The CRC covers all bytes except its own two. After the loop, data_pos points exactly
            // at those last two bytes.
            UInt16 ret = CRC.GetCRC16(send_data, (UInt16)(packet_size - 2));
            v = BitConverter.GetBytes(ret);
            send_data[data_pos] = v[1];
            send_data[data_pos + 1] = v[0];
            return send_data;
        }

        /// <summary>
        /// Empty in the base, so a protocol without an override adds nothing to the list.
        /// </summary>
        public virtual void ExportICTData(Common.Controller controller, List<ICTData> list)
        {

        }
    }
}
