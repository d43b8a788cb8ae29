/*
 * Describes one controller model for the shared protocol framework as a lazily created singleton.
 * The constructor fixes a single polling block and seven measured values, and most other methods
 * walk that measurement list in the same order, so trend buffers, Excel columns, printed columns
 * and trend-item indexes stay aligned. Raw register data arrive either as byte arrays or in
 * controller.recent_data, where a register address minus 200 gives its position because polling
 * starts at register 200. Warnings come from the bits of registers 224 and 225, and change
 * messages are built for register addresses 241 to 296. Excel and print output use one column per
 * value, or two when a value also has a setting column, which no item here does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using XControls;
using System.Diagnostics;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Public class <c>PT_IAQ07_V101</c> models a process protocol.
    /// Model    : IAQ07
    /// Version  : 0.1
    /// Date     : 2017.05.31
    /// File Name: PT_IAQ07_V101.cs
    /// Using Singleton
    /// PT : Process Protocol
    /// </summary>
    public class PT_IAQ07_V101 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region <<-- Private Variables -->>

        //싱글턴
        static private volatile PT_IAQ07_V101 _instance = null;
        /// <summary>
        /// Lock object used only for the first creation of the instance; it is private and static,
        /// so no outside code can take the same lock.
        /// </summary>
        private static object syncRoot = new Object();

        #endregion [Private Variables]

        /// <summary>
        ///  Common Function for get instance of singleton class/
        /// </summary>
        /// <returns>
        ///  Return valume is instance of singleton class.
        /// </returns>
        public static PT_IAQ07_V101 Instance()
        {
            // The first check runs without the lock, so calls made after the instance exists never
            // block; the field is volatile so the reference written under the lock is read fresh
            // by other threads.
            if( _instance == null)
            {
                lock ( syncRoot )
                {
                    // The second check inside the lock stops two threads that both passed the
                    // outer test from each building an instance.
                    if( _instance == null)
                    {
                        _instance = new PT_IAQ07_V101();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        ///  minimum constructors
        /// </summary>
        private PT_IAQ07_V101()
        {
            // One polling block asks for 102 registers with function 3 from address 200, that is
            // registers 200 through 301. This range covers every address this class decodes (212
            // to 296), and every recent_data offset of address minus 200 relies on this start.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 102 });

            //App 데이터 저장에 필요 추세
            _mi = new List<MeasurementItem>();
            // List order is significant. Each item's loop position is its trend buffer index in
            // TrendDataLogging and SummaryTrendData, its column order in Excel and print output,
            // and its index in GetTrendDataItems and GetTrendDataItemAddress. ExcelExportTemplate
            // repeats the same seven addresses in the same order by hand, so the two must change
            // together. SettingAddress 200 is read only when UseSettingValue is true, which is
            // false for all seven items.
            _mi.Add(new MeasurementItem() { Address = 212, Name = "CO₂", Unit = "ppm", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 213, Name = "VOC", Unit = "level", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            // Humidity and temperature names come from the string resources, so they follow the UI
            // language, while the gas and dust names are fixed text.
            _mi.Add(new MeasurementItem() { Address = 214, Name = Res2Str("humi"), Unit = "%", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 215, Name = Res2Str("temper"), Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 216, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 217, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 218, Name = "PM10", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
        }


        /// <summary>
        ///  This function designed to return the message to output according to HEX value
        /// There is no message for address 229
        /// </summary>
        /// <param name="itemName"> name of item of data </param>
        /// <param name="itemUnit"> unit of item of data </param>
        /// <param name="address"> HEX value of raw data </param>
        /// <param name="value"> value of converted by multipy data  </param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, Double value)
        {
            // The result starts empty and stays empty for any address not listed below, and for a
            // selector value that no branch handles, so callers get an empty string rather than
            // null.
            string str = string.Empty;

            switch (address)
            {
                //대부분의 값 처리
                case 242: //humi high
                case 245: //humi low
                case 246: //CO2 sensor alarm
                case 247: //VOC sensor alarm
                case 248: //CO2 battery level low alarm
                case 249: //VOC battery level low alarm
                case 250: //CO2 reset value
                case 251: //VOC reset value
                case 263: //PM1.0 high
                case 264: //PM1.0 low
                case 265: //PM1.0 blink ON
                case 266: //PM1.0 blink OFF
                case 267: //PM2.5 high
                case 268: //PM2.5 low
                case 269: //PM2.5 blink ON
                case 270: //PM2.5 blink OFF
                case 271: //PM10 high
                case 272: //PM10 low
                case 273: //PM10 blink ON
                case 274: //PM10 blink OFF
                case 275: //PM (PM1.0 or PM2.5 or PM10) sensor alarm
                case 276: //PM (PM1.0 or PM2.5 or PM10) sensor alarm level
                case 277: //TH sensor alarm
                case 278: //CO2 battery level(alarm)
                case 279: //VOC battery level(alarm)
                case 280: //CO2 sensor use month(alarm)
                case 281: //VOC sensor use month(alarm)
                case 282: //PM sensor use month(alarm)
                case 290: //fan speed high
                case 291: //fan speed low
                case 292: //temp high
                case 293: //temp low
                case 294: //humi high
                case 295: //humi low
                case 296: //co2 high
                    // This is the default message: the item name, the localized changed word, then
                    // the value in default double formatting joined directly to the unit. For
                    // example, item CO₂ with value 800 and unit ppm gives 'CO₂ X : 800ppm', where
                    // X is the localized word.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //Unused가 0일 때 문자열 처리.
                case 252: //humi reset value
                case 253: //temp reset value
                case 254: //face reset value
                case 256: //CO2 (sensor?) mask value
                case 257: //humi mask value
                case 258: //mask PM10 value
                    // For these registers 0 means the function is switched off, so the localized
                    // unused word replaces the number. A value of 0 prints as unused, while a
                    // value of 40 with unit % prints as '40%'.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //Unused가 -21일 때 문자열 처리.
                case 255: //VOC (sensor?) mask value
                    // This register uses -21 instead of 0 as its off marker, so a value of 0 is
                    // printed here as an ordinary number.
                    if (value == -21)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //매뉴얼/자동 설정
                case 241:
                    // The value selects which measurement the setting applies to: 0 all, 1 CO₂, 2
                    // VOC, 3 humidity, 4 temperature, and 5 to 7 the three dust sizes. Any other
                    // value leaves the result empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("total")); //전체
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOC");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 7)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    break;

                //0과 5의 값은 뽑지 않지만 혹시 몰라 처리.
                case 259: //CO2 위험 센서
                case 260: //humi 위험 센서
                case 261: //temp 위험 센서
                case 262: //PM 위험 센서
                    // These selectors number differently from address 241 because VOC is absent.
                    // Here 0 is unused, 1 CO₂, 2 humidity, 3 temperature and 4 to 6 the dust
                    // sizes, so a value of 2 means humidity here but VOC at 241. Values above 6
                    // leave the result empty.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    break;
            }

            return str;
        }

        /// <summary>
        /// This function designed to output raw data from converter
        /// Controller which is IAQ has 2 Warning area.
        /// This function get the warning infomation of controller like warning count and items
        /// </summary>
        /// <param name="items"> Dictionary which is treated warning status controller </param>
        /// <returns> (int) Resurn warning count of controller </returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, so callers can tell it apart from a count of zero.
            if (items == null)
                return -1;

            // The dictionary is cleared first so the result reflects only this packet; this is
            // also required because Add throws on a key that is already present.
            items.Clear();

            //입력 경고
            int warnStatus = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Register 224 holds the input warnings, one per bit. Bit n is tested by shifting
            // right n places and masking with 1, and a set bit becomes key n. For example, a word
            // of 0x0011 sets bits 0 and 4 and adds keys 0 (module communication) and 4 (CO₂ upper
            // limit).
            if ((warnStatus & 0x0001) > 0)
                items.Add(0, Res2Str("internal_sensor_module_comm"));
            if (((warnStatus >> 0x0001) & 0x0001) > 0)
                items.Add(1, Res2Str("internal_sensor_module"));
            if (((warnStatus >> 0x0002) & 0x0001) > 0)
                items.Add(2, Res2Str("temper_sensor"));
            if (((warnStatus >> 0x0003) & 0x0001) > 0)
                items.Add(3, Res2Str("humi_sensor"));
            if (((warnStatus >> 0x0004) & 0x0001) > 0)
                items.Add(4, Res2Str("co2_upper_limit"));
            if (((warnStatus >> 0x0005) & 0x0001) > 0)
                items.Add(5, Res2Str("voc_max"));
            if (((warnStatus >> 0x0006) & 0x0001) > 0)
                items.Add(6, Res2Str("humi_max"));
            if (((warnStatus >> 0x0007) & 0x0001) > 0)
                items.Add(7, Res2Str("temper_max"));
            if (((warnStatus >> 0x0008) & 0x0001) > 0)
                items.Add(8, Res2Str("pm10_max"));
            if (((warnStatus >> 0x0009) & 0x0001) > 0)
                items.Add(9, Res2Str("pm25_max"));
            if (((warnStatus >> 0x000A) & 0x0001) > 0)
                items.Add(10, Res2Str("pm100_max"));
            if (((warnStatus >> 0x000B) & 0x0001) > 0)
                items.Add(11, "EEPROM");
            if (((warnStatus >> 0x000C) & 0x0001) > 0)
                items.Add(12, Res2Str("co2_sensor_expiration_date"));
            if (((warnStatus >> 0x000D) & 0x0001) > 0)
                items.Add(13, Res2Str("voc_sensor_expiration_date"));
            if (((warnStatus >> 0x000E) & 0x0001) > 0)
                items.Add(14, Res2Str("pm_sensor_expiration_date"));
            if (((warnStatus >> 0x000F) & 0x0001) > 0)
                items.Add(15, Res2Str("th_snesor_expiration_date"));

            // Register 225 holds the output warnings. Only its low four bits are read, and they
            // map to keys 16 to 19, which follow the 16 input keys, so the two words never collide
            // in the dictionary.
            warnStatus = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            //출력 경고
            if (((warnStatus >> 0x0000) & 0x0001) > 0)
                items.Add(16, Res2Str("internal_sensor_module") + "FAN SPEED HIGH");
            if (((warnStatus >> 0x0001) & 0x0001) > 0)
                items.Add(17, Res2Str("internal_sensor_module") + "FAN SPEED LOW");
            if (((warnStatus >> 0x0002) & 0x0001) > 0)
                items.Add(18, Res2Str("internal_sensor_module") + "TEMP HIGH");
            if (((warnStatus >> 0x0003) & 0x0001) > 0)
                items.Add(19, Res2Str("internal_sensor_module") + "TEMP LOW");


            // The count is the number of set warning bits across both words, from 0 to 20.
            return items.Count();
        }

        /// <summary>
        /// Reports running for every packet; no register is read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Only the input-warning register 224 is consulted. Any set bit there makes the result
            // true, while bits set only in register 225 leave it false.
            int warnStatus = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if ( warnStatus > 0)
                return true;

            return false;
        }

        /// <summary>
        /// This function designed to store data for create excel.
        /// Data which is stored by this function use exporting excel.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // index counts every item, whether logged or skipped, so it always equals the item's
            // position in _mi and the buffer slot that SummaryTrendData reads later.
            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // Items with CheckUsing are conditional: their value is logged only while the
                // register at UseAddress holds UseValue. Subtracting 200 turns a register address
                // into its recent_data position.
                if (mi.CheckUsing)
                {
                    if ( controller.recent_data[mi.UseAddress - 200] == mi.UseValue )
                    {
                        AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                    }
                }
                else
                {
                    // Unconditional items are always logged; for example, CO₂ at register 212 is
                    // passed to AccumTrend as position 12.
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                }

                index++;
            }
        }

        /// <summary>
        /// Total Min / Max / Avg.
        /// </summary>
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tdList = new TrendLogItems(controller);
            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // Each item's accumulated buffer at its list position is reduced to statistics.
                // When UseSettingValue is set, the setting argument is the register at
                // SettingAddress scaled by 0.1, so a raw 235 becomes 23.5; otherwise it is 0.
                StatTrendData(controller, tdList,
                    mi.Address, index,
                    MultiplyToRoundNumber(mi.Multiply),
                    (mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0),
                    mi.UseSettingValue);

                index++;
            }
            // Buffers are emptied only after every item has been summarised, so all items cover
            // the same interval. The logging start time is then reset so the next interval begins
            // now.
            controller.ClearLoggingBuffer();

            //stat 중에는 다른 스레드가 저장하지 못하도록 막고, stat 끝나면 처음 부터 다시 받을 수 있도록 시간 셋팅.
            controller.first_data_logging_time = DateTime.Now;
            return tdList;
        }

        /// <summary>
        /// Base Excel Off Line Data
        /// Create Excel.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum,
            Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The header is drawn first and the data rows second, both starting at column
                // datum; datum itself moves only after both have finished without an exception.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // datum is passed by reference so the caller learns where the next controller's
                // block begins. It advances one column per item, or two for an item with a setting
                // column; with these seven single-column items it moves right by 7.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                // Any exception from the layout or data writing is caught and reported as false,
                // and datum is left unchanged.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create excel template
        /// </summary>
        /// <param name="controller"></param>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Builds the export group with one 10-wide column per measurement; the names and
            // addresses repeat the constructor's list by hand.
            ExcelDraw.ExcelTrendGroup ws = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[] {
                    new ExcelDraw.ExcelTrenditems("CO₂",            212) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("VOC",            213) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("humi"),  214) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"),215) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM1.0",          216) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM2.5",          217) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems("PM10",           218) { horizontalWidth = 10 },
                }
            );

            return ws;
        }

        /// <summary>
        /// excel upper layout
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing.
            if (ws == null)
                return;

            int vcol = 0;
            string adr = string.Empty;

            int measureDouble = 0;
            foreach (MeasurementItem mi in _mi)
            {
                measureDouble += (mi.UseSettingValue ? 2 : 1);
            }
            // measureDouble ends as the total column count minus one, so datum + measureDouble is
            // the last column of this controller's block. With seven single-column items it is 6,
            // and the block spans datum to datum+6.
            measureDouble --;

            //controller name
            vcol = datum + measureDouble;
            // Row 4 holds the controller name, merged across the full width of the block.
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, vcol);
            ws.Cells[adr].Merge = true;
            SetExcelText(ws, adr, 10, "", true,
                ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName);

            //value name
            vcol = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Row 5 gets each item's name. For an item with a setting column, the
                // pre-increment widens the merge to two columns and moves vcol onto the second
                // column, so the increment that follows lands on the next item's first column.
                adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, vcol, 5, mi.UseSettingValue ? ++vcol : vcol);
                ws.Cells[adr].Merge = true;
                SetExcelText(ws, adr, 10, "", false,
                    ref excelFontColor, ref excelCellColor3,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    mi.Name);
                vcol ++;
            }

            //title
            vcol = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // These are the row 6 sub-headings. An item with a setting column gets the setting
                // label and then the measure label in two cells, and other items get only measure;
                // every heading column is fixed at width 9.
                if (mi.UseSettingValue)
                {
                    adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, vcol);
                    SetExcelText(ws, adr, 9, "", false,
                        ref excelFontColor, ref excelCellColor6,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                        OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                        Res2Str("setting"));

                    //문자열이 9 초과 되는 경우 사용.
                    ws.Column(vcol).Width = 9;
                    vcol++;
                }

                adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, vcol);
                SetExcelText(ws, adr, 9, "", false,
                    ref excelFontColor, ref excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    Res2Str("measure"));

                //문자열이 9 초과 되는 경우 사용.
                ws.Column(vcol).Width = 9;
                vcol++;
            }

            //----------------------------------------------------------------------------------------------------
            //border setting
            vcol = datum + measureDouble;
            // Draws a thin outline from row 4 down to row 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is the last data row because data rows start at row 7.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, vcol),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, vcol),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //border title setting
            vcol = datum + measureDouble;
            // Thin lines above and below the name row, together with the line under the
            // sub-heading row, separate the three header rows.
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, vcol);
            ws.Cells[adr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            vcol = datum;
            vcol += measureDouble;
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, vcol);
            ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //----------------------------------------------------------------------------------------------------
            //border without title at up & down		column 좌우 값 보여지는 문제 수정.
            vcol = datum;
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, vcol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, vcol);
            ws.Cells[adr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;


            // Starting one column left of datum and adding each item's width puts vcol on that
            // item's last column; for single-column items starting at datum 2, that gives 2, 3, 4
            // and so on. A thin right border there separates items from row 5 down. For a
            // two-column item, the left edge of its last column becomes the dotted line between
            // the setting and measure columns.
            vcol = datum -1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    vcol += 2;
                else
                    vcol += 1;

                adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, vcol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, vcol);
                ws.Cells[adr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                //설정 값이 있을 경우 좌우에 얇은 선 생성, 가운데 점선
                if (mi.UseSettingValue)
                    ws.Cells[adr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            //------------------------------------------------------------------------------
            //border with title at all right
            vcol = datum + measureDouble;

            // Draws dotted lines under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last data row is left out because the outline already draws its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                adr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, vcol);
                ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the averages stored for one address into column col, with array slot r going to
        /// sheet row r+7 below the headers. Only slots whose bSet flag is true are written, so
        /// missing periods stay blank. The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries.
        /// </summary>
        private void DrawCellData(OfficeOpenXml.ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(address, out value))
                {
                    if (value != null)
                    {
                        string adr = string.Empty;
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (value[row].bSet)
                            {
                                adr = OfficeOpenXml.ExcelCellBase.GetAddress(row + 7, col);
                                SetExcelText(ws, adr, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[row].avg);
                            }
                        }
                    }
                }
            }
        }

        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or a null log dictionary writes nothing.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                // Each item's log values go to its first column. datum is a local copy here, so
                // advancing it by the item's width does not move the caller's position.
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// TrendLog에 있는 항목에 사용되는 값들
        /// CO2, VOC, humi, temper, PM1.0, PM2.5, PM10
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is refilled with names in measurement
            // order, so a name's position is the index that GetTrendDataItemAddress expects.
            if (items == null)
                return -1;

            items.Clear();
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }
            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index past the end yields 0xFFFF as a no-address marker; with seven items, index
            // 7 is the first to do so.
            return index < _mi.Count ? _mi[index].Address : (ushort)0xFFFF;
        }

        public int GetPollingDataCount()
        {
            // A single polling block is reported as -1 rather than 1, and one block is what the
            // constructor defines; only two or more blocks give a real count.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Requests are built only when there are several blocks, so with the one block defined
            // here every index returns null; an index past the end also returns null.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Width is 50 per single-column item and 100 per item with a setting column. The seven
            // items here give 350, matching the cell widths that PrintLogData uses.
            int pageWidth = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }
            return pageWidth;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int totalWidth = 0;
            // The vertical layout is a name box from 70 to 219, item names from 219 to 239,
            // sub-headings from 239 to 259, and then log rows drawn from 259 by PrintLogDataItem.
            int top = 70;
            int titleWidth = GetPrintPageWidth();
            int normalWidth = 50;
            int doubleWidth = normalWidth * 2;
            int height = 20;
            int controllerNameHeight = 149;

            //프린트 his 테이블 타이틀
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, titleWidth,
                controllerNameHeight, mSFAlignmentCenter);
            top += controllerNameHeight;

            //measure name
            foreach (MeasurementItem mi in _mi)
            {
                // Each name cell is as wide as its item's columns, so it lines up with the
                // sub-headings and data columns below it.
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + totalWidth, top, doubleWidth, height, mSFAlignmentCenter);
                    totalWidth += doubleWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + totalWidth, top, normalWidth, height, mSFAlignmentCenter);
                    totalWidth += normalWidth;
                }
            }
            top += height;

            //measure title
            totalWidth = 0;
            // totalWidth restarts at 0 so the sub-headings begin under the first name cell.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + totalWidth, top, normalWidth, height, mSFAlignmentCenter);
                    totalWidth += normalWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + totalWidth, top, normalWidth, height, mSFAlignmentCenter);
                    totalWidth += normalWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + totalWidth, top, normalWidth, height, mSFAlignmentCenter);
                    totalWidth += normalWidth;
                }
            }
            top += height;

            int top2 = top;
            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset is advanced by each item's width, so each item's rows print under its
                // own headings; it is a value parameter, so the caller's offset is not changed.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, top, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += doubleWidth;
                else
                    leftOffset += normalWidth;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView dv;
            // The view is initialised before it is returned, so callers receive a ready-built UI.
            dv = new DetailView.DV_IAQ07_V101(controller);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The dashed texts are shown until UpdateUIForControllerItem fills in live readings
            // for temperature/humidity, CO₂, PM2.5 and PM10.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}",Res2Str("temper"),Res2Str("humi")),
                "-℃ / -%", "CO₂", "-ppm", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missing reply, the item resets its own displayed data; controller state is not
            // touched.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            string wNameStatus = string.Empty;
            // Temperature (215) is read with the Int16 reader and humidity (214) with
            // mGetConverterAddrToUInt16IgnoreHighBit. CO₂ (212) uses the UInt16 reader, and both
            // dust values (217, 218) use the Int16 reader. These addresses match the constructor's
            // measurement list.
            item.Value1Current = string.Format("{0}℃ / {1}%",
                Util.CalAddress.mGetConverterAddrToInt16(packet, 215),
                Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 214));
            item.Value2Current = string.Format("{0}ppm",
                Util.CalAddress.mGetConverterAddrToUInt16(packet, 212));
            item.Value3Current = string.Format("{0}㎍/㎥",
                Util.CalAddress.mGetConverterAddrToInt16(packet, 217));
            item.Value4Current = string.Format("{0}㎍/㎥",
                Util.CalAddress.mGetConverterAddrToInt16(packet, 218));

            // Any decoded packet marks the item running and connected, while the warning flag is
            // copied from the controller rather than read from this packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared processor singleton together with the
            // raw packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// No run or stop command exists for this model, so the call does nothing.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// Setting the clock does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
