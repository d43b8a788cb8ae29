/*
 * Describes one Modbus-style HVAC controller model to the rest of the program. It sets which
 * register blocks to poll and how to check and buffer the replies. It reads run and alarm state,
 * and renders register values for logs, trends, printed pages, Excel sheets and list items. One
 * shared instance is built through Instance(); its constructor fills _polling with two function-3
 * reads, registers 200..299 and 300..382, and fills _mi with eight measured values. CheckRecvData
 * accepts replies in poll order, and the other methods then read the buffered data or
 * controller.recent_data, which the code indexes by register number minus 200. Every trend, print
 * and Excel method walks _mi in the same order, taking one column per item or two when it carries
 * a setting value, so their column positions line up.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, from which it inherits
    /// the helpers called unqualified here, such as Res2Str, AccumTrend, StatTrendData,
    /// MakePollingData and the drawing fonts.
    /// </summary>
    class PT_HVAC_DDC470_BRINEBEX_V105 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so the unlocked first null check in Instance() reads the latest published
        /// reference.
        /// </summary>
        private static volatile PT_HVAC_DDC470_BRINEBEX_V105 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from building two instances.
        /// </summary>
        public static PT_HVAC_DDC470_BRINEBEX_V105 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_BRINEBEX_V105();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private so Instance() is the only way to get an object. The lists built here are only
        /// read afterwards by this class, so every caller shares one poll plan and one item list.
        /// </summary>
        private PT_HVAC_DDC470_BRINEBEX_V105()
        {
            _polling = new List<PollingItem>();

            // First block: function 3 over 100 registers from 200, so 200..299. CheckRecvData
            // expects a 205-byte reply for it (100 × 2 + 5).
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3,
                StartAddress = 200,
                Quantity = 100
            });

            // Second block: 83 registers from 300, so 300..382, with a 171-byte reply (83 × 2 +
            // 5). The use flags 353..355 checked by _mi come from this block.
            _polling.Add(new PollingItem()
            {
                Index = 2,
                Function = 3,
                StartAddress = 300,
                Quantity = 83
            });

            // Order matters: a list position is the trend index used by TrendDataLogging,
            // SummaryTrendData and GetTrendDataItemAddress, and it fixes the column order in print
            // and Excel output. Multiply 0.1 scales a raw register to the shown value, e.g. 235
            // becomes 23.5.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 213, Name = "현재온도", Unit = "℃",Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 214, Name = "현재습도", Unit = "%", Multiply = 0.1 });
            // CheckUsing items are trend-logged only while register UseAddress holds UseValue.
            // Here 230 and 231 depend on register 353 being 1, which GetControllingString words as
            // a 0/1 used flag.
            _mi.Add(new MeasurementItem() { Address = 230, Name = "외기온도", Unit = "℃", Multiply = 0.1, UseAddress = 353, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem() { Address = 231, Name = "외기습도", Unit = "%", Multiply = 0.1, UseAddress = 353, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem() { Address = 232, Name = "배기온도", Unit = "℃", Multiply = 0.1, UseAddress = 354, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem() { Address = 233, Name = "배기습도", Unit = "%", Multiply = 0.1, UseAddress = 354, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem() { Address = 234, Name = "혼합온도", Unit = "℃", Multiply = 0.1, UseAddress = 355, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem() { Address = 235, Name = "혼합습도", Unit = "%", Multiply = 0.1, UseAddress = 355, UseValue = 1, CheckUsing = true });
        }

        #region Base Data Function
        /// <summary>
        /// Builds the event-log text for a write of value to a register, usually 'name changed :
        /// value unit', with some values replaced by a word. Addresses not listed, and values that
        /// no branch matches, leave the result as an empty string rather than throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the value and unit are shown as given, whatever the
                // value.
                case 0x0103: //259
                case 0x0104: //260
                case 0x0105: //261
                case 0x0106: //262
                case 0x0107: //263
                case 0x0108: //264
                case 0x0138: //312
                case 0x0139: //313
                case 0x0149: //329
                case 0x014A: //330
                case 0x014B: //331
                case 0x014C: //332
                case 0x014D: //333
                case 0x014E: //334
                case 0x014F: //335
                case 0x0150: //336
                case 0x0164: //356
                case 0x0165: //357
                case 0x0166: //358
                case 0x0167: //359
                case 0x0168: //360
                case 0x0169: //361
                case 0x0173: //371
                case 0x0174: //372
                case 0x017A: //378
                case 0x017B: //379
                case 0x017C: //380
                case 0x017D: //381
                    result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // For these registers 0 means the setting is switched off. Value 0 gives 'name
                // changed : unused' with no unit, while 5 gives 'name changed : 5' followed by the
                // unit.
                case 0x00F8: //248
                case 0x00F9: //249
                case 0x00FA: //250
                case 0x00FB: //251
                case 0x00FC: //252
                case 0x00FD: //253
                case 0x0102: //258
                case 0x0126: //294
                case 0x0127: //295
                case 0x0128: //296
                case 0x012C: //300
                case 0x012D: //301
                case 0x012E: //302
                case 0x012F: //303
                case 0x0132: //306
                case 0x0133: //307
                case 0x0177: //375
                case 0x017E: //382
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // Here the off marker is -201 instead of 0, so 0 is shown as an ordinary number.
                case 0x00FE: // 254
                case 0x00FF: // 255
                    if (value == -201)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // The off marker for these two registers is -1.
                case 0x0100: // 256
                case 0x0101: // 257
                    if (value == -1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // Mode list: 0 is off, 1..4 are shown as that number followed by the 'step' word
                // (3 gives '3' plus step), and 5 and 6 are the proportional modes. Any other value
                // leaves the result empty.
                case 0x0109: // 265 EVA1 운전모드
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 4)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 5)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("direct_prop")}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("inverse_prop")}";
                    break;
                // Same scheme as 265 but with five step counts, so the proportional modes move to
                // 6 and 7.
                case 0x010B: // 267 EVA2 운전모드
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 4)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 5)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("direct_prop")}";
                    else if (value == 7)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("inverse_prop")}";
                    break;
                // Only one step value here, so the proportional modes are 2 and 3.
                case 0x010C: // 268 가습기 운전모드
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("direct_prop")}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("inverse_prop")}";
                    break;
                // Wording depends on the current value of register 266, the mode register handled
                // further below; recent_data index 0x42 is 266 − 200. When 266 is 0 only value 0
                // is described. When it is 1 the 265-style list applies, and when 2 the 267-style
                // list with 6 and 7 as proportional. Any other combination, such as 266 at 0 with
                // value 3, gives an empty string.
                case 0x0178: // 376
                    if (controller.recent_data[0x42] == 0 && value == 0)
                    { // 냉방/난방/제습모드 사용안함
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    }
                    else if (controller.recent_data[0x42] == 1)
                    { // 냉방제습모드
                        if (value == 0)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                        else if (value == 1)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 2)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 3)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 4)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 5)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("direct_prop")}";
                        else if (value == 6)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("inverse_prop")}";
                    }
                    else if (controller.recent_data[0x42] == 2)
                    { // 냉방제습  / 난방제습
                        if (value == 0)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                        else if (value == 1)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 2)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 3)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 4)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 5)
                            result = $"{itemName} {Res2Str("changed")} : {value}{Res2Str("step")}";
                        else if (value == 6)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("direct_prop")}";
                        else if (value == 7)
                            result = $"{itemName} {Res2Str("changed")} : {Res2Str("inverse_prop")}";
                    }
                    break;
                // Two-way choice: 0 selects one switching method and every nonzero value the
                // other, so this case never returns empty.
                case 0x0153: // 339
                case 0x0154: // 340
                    if (value == 0) // 순차전환 
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("sequencial_switching")}";
                    else            // 적분시프트
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("integral_shift")}";
                    break;
                // 0 is off, and 1 and 2 pick the dehumidifying mode that decides how register 376
                // is worded above. Other values give an empty string.
                case 0x010A: // 266
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {"냉방제습"}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {"난방제습"}";
                    break;
                // 0/1 use flags; 353..355 among them are the UseAddress registers that gate
                // logging of the last six _mi items.
                case 0x010D: // 269
                case 0x015F: // 351
                case 0x0160: // 352
                case 0x0161: // 353
                case 0x0162: // 354
                case 0x0163: // 355
                case 0x016A: // 362
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("used")}";
                    break;
                case 0x0151: // 337 
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {"누수"}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {"제습"}";
                    break;
                // Selects the sensor type label; values other than 0 and 1 give an empty string.
                case 0x0175: // 373
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {"STH-CR5N"}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {"AI"}";
                    break;
                // Day of week numbered 1..7 starting at Sunday; 0 or 8 gives an empty string.
                case 0x010E: // 270
                    if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {"일요일"}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {"월요일"}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {"화요일"}";
                    else if (value == 4)
                        result = $"{itemName} {Res2Str("changed")} : {"수요일"}";
                    else if (value == 5)
                        result = $"{itemName} {Res2Str("changed")} : {"목요일"}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {"금요일"}";
                    else if (value == 7)
                        result = $"{itemName} {Res2Str("changed")} : {"토요일"}";
                    break;

                // Shared list of eleven labels, 0..10, for these four registers; anything above 10
                // gives an empty string.
                case 0x0145: // 325
                case 0x0146: // 326
                case 0x0147: // 327
                case 0x0148: // 328
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {"냉방"}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {"난방"}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {"가습"}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {"온도"}";
                    else if (value == 4)
                        result = $"{itemName} {Res2Str("changed")} : {"습도"}";
                    else if (value == 5)
                        result = $"{itemName} {Res2Str("changed")} : {"OA"}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {"EA"}";
                    else if (value == 7)
                        result = $"{itemName} {Res2Str("changed")} : {"RA"}";
                    else if (value == 8)
                        result = $"{itemName} {Res2Str("changed")} : {"SA"}";
                    else if (value == 9)
                        result = $"{itemName} {Res2Str("changed")} : {"팬"}";
                    else if (value == 10)
                        result = $"{itemName} {Res2Str("changed")} : {"MIX"}";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 245 and 246 and returns how
        /// many were added, or -1 if items is null. Keys run 0..28 in reading order and are not bit
        /// positions. Bits 2 and 3 of 245 and bit 9 of 246 are not read, so for example bit 10 of
        /// 246 maps to key 23. Clearing first keeps repeated calls from adding duplicate keys.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Example: a value of 0x0003 has bits 0 and 1 set and adds keys 0 and 1 only.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 0xF5); // 245
            if ((value & 0x01) > 0)
                items.Add(0, "S/F");
            if (((value >> 1) & 0x01) > 0)
                items.Add(1, "R/F");
            if (((value >> 4) & 0x01) > 0)
                items.Add(2, "AI1센서");
            if (((value >> 5) & 0x01) > 0)
                items.Add(3, "AI2센서");
            if (((value >> 6) & 0x01) > 0)
                items.Add(4, "AI3센서");
            if (((value >> 7) & 0x01) > 0)
                items.Add(5, "AI4센서");
            if (((value >> 8) & 0x01) > 0)
                items.Add(6, "온도센서");
            if (((value >> 9) & 0x01) > 0)
                items.Add(7, "습도센서");
            if (((value >> 10) & 0x01) > 0)
                items.Add(8, "콤프1");
            if (((value >> 11) & 0x01) > 0)
                items.Add(9, "콤프2");
            if (((value >> 12) & 0x01) > 0)
                items.Add(10, "콤프3");
            if (((value >> 13) & 0x01) > 0)
                items.Add(11, "콤프4");
            if (((value >> 14) & 0x01) > 0)
                items.Add(12, "난방기");
            if (((value >> 15) & 0x01) > 0)
                items.Add(13, "가습기");

            value = CalAddress.mGetConverterAddrToUInt16(data, 0xF6); // 246
            if ((value & 0x0001) > 0)
                items.Add(14, "누수");
            if (((value >> 1) & 0x01) > 0)
                items.Add(15, "수위봉센서");
            if (((value >> 2) & 0x01) > 0)
                items.Add(16, "저수위");
            if (((value >> 3) & 0x01) > 0)
                items.Add(17, "저온경보");
            if (((value >> 4) & 0x01) > 0)
                items.Add(18, "고온경보");
            if (((value >> 5) & 0x01) > 0)
                items.Add(19, "저습경보");
            if (((value >> 6) & 0x01) > 0)
                items.Add(20, "고습경보");
            if (((value >> 7) & 0x01) > 0)
                items.Add(21, "급수");
            if (((value >> 8) & 0x01) > 0)
                items.Add(22, "차압");
            if (((value >> 10) & 0x01) > 0)
                items.Add(23, "외기온도센서");
            if (((value >> 11) & 0x01) > 0)
                items.Add(24, "외기습도센서");
            if (((value >> 12) & 0x01) > 0)
                items.Add(25, "배기온도센서");
            if (((value >> 13) & 0x01) > 0)
                items.Add(26, "배기습도센서");
            if (((value >> 14) & 0x01) > 0)
                items.Add(27, "혼합온도센서");
            if (((value >> 15) & 0x01) > 0)
                items.Add(28, "혼합습도센서");

            return items.Count();
        }

        /// <summary>
        /// The running flag is bit 0 of the byte after the position CalAddress gives for register
        /// 244; other bits there are ignored. RunControl writes the same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xF4); // 244
            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero byte among the four starting at register 245's position counts as a warning,
        /// so bits that CheckWarningData does not name also raise it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xF5); // 245
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }
        #endregion Base Data Function

        #region Trend Function
        /// <summary>
        /// Adds the current reading of each active item to the trend accumulators. index advances
        /// for every item, logged or not, so it always equals the item's position in _mi and
        /// matches the slots SummaryTrendData reads.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing == true)
                {
                    // Gate check: item 230 has UseAddress 353, so recent_data[153] must equal 1
                    // before a sample is added. While the flag is 0 the item simply gets no
                    // samples.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        // Passes the register offset from 200 (213 gives 13), the same indexing
                        // recent_data uses.
                        AccumTrend(controller, (ushort)(item.Address - 200), item.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, (ushort)(item.Address - 200), item.Multiply, index);
                }
                index++;
            }
        }


		/// <summary>
		/// Turns the accumulated samples into a TrendLogItems record, then clears the controller's
		/// logging buffer and restarts its first-logging time. It must therefore run after the
		/// TrendDataLogging calls it summarises, and each sample is summarised once.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			TrendLogItems log = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                // Unlike TrendDataLogging, this passes the full register address. Rounding comes
                // from MultiplyToRoundNumber(Multiply). The setting value is the setting register
                // scaled by 0.1 when UseSettingValue is set, and 0 otherwise.
                StatTrendData(controller, log, item.Address, index, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,item.UseSettingValue);
                index++;
            }

            controller.ClearLoggingBuffer();
	        controller.first_data_logging_time = DateTime.Now;
	        return log;
		}

        /// <summary>
        /// Writes this controller's block of the daily Excel report starting at column datum. On
        /// success it moves datum past the block so the next controller's block follows. Any
        /// exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Column count per item: two for items with a setting value and one otherwise, the
                // same rule the layout and data writers use.
                foreach(MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum++;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws the header and borders for one controller block. Rows 4, 5 and 6 hold the
        /// controller name, the item names and the setting/measure labels; data rows run from 7
        /// down to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. A null ws draws nothing.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int startAddr = 0;
            string startAddress = string.Empty;
            int measurementItemCount = 0;
            int length = 0;

            foreach (MeasurementItem item in _mi)
            {
                measurementItemCount += item.UseSettingValue == true ? 2 : 1;
            }

            // Turns the column count into the offset of the last column. Eight one-column items
            // give 8 − 1 = 7, so the block spans datum..datum+7.
            measurementItemCount -= 1;

            length = measurementItemCount;
            startAddr = datum + measurementItemCount;
            startAddress = ExcelCellBase.GetAddress(4, datum, 4, startAddr);
            ws.Cells[startAddress].Merge = true;
            SetExcelText(ws, startAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            startAddr = datum;
            foreach (MeasurementItem item in _mi)
            {
                // For a two-column item, the pre-increment widens the merge to the next column and
                // the startAddr++ below then moves past both. One-column items merge a single
                // cell.
                startAddress = ExcelCellBase.GetAddress(5, startAddr, 5, item.UseSettingValue == false ? startAddr : ++startAddr);
                ws.Cells[startAddress].Merge = true;
                SetExcelText(ws, startAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                startAddr++;
            }

            startAddr = datum;
            foreach (MeasurementItem item in _mi)
            {
                // The setting label goes left of the measure label, under the two-column name
                // merged above.
                if (item.UseSettingValue)
                {
                    startAddress = ExcelCellBase.GetAddress(6, startAddr);
                    SetExcelText(ws, startAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(startAddr).Width = 9.0D;
                    startAddr++;
                }
                startAddress = ExcelCellBase.GetAddress(6, startAddr);
                SetExcelText(ws, startAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(startAddr).Width = 9.0D;
                startAddr++;
            }

            startAddr = datum + measurementItemCount;

            // Thin outline around the whole block, from row 4 to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, startAddr), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startAddr), ExcelBorderStyle.Thin);

            startAddr = datum + measurementItemCount;

            startAddress = ExcelCellBase.GetAddress(5, datum, 5, startAddr);
            ws.Cells[startAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[startAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            startAddr = datum;
            startAddr += measurementItemCount;

            startAddress = ExcelCellBase.GetAddress(6, datum, 6, startAddr);
            ws.Cells[startAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            startAddr = datum;

            // Dotted right edge on the first column from row 6 down. The thin item borders drawn
            // next overwrite it when the first item takes only one column.
            startAddress = ExcelCellBase.GetAddress(6, startAddr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startAddr);
            ws.Cells[startAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum and adding each item's width lands on that item's
            // last column; datum 5 with one-column items gives 5, 6, 7 and so on. A dotted left
            // edge on that column separates a setting column from its measure column.
            startAddr = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    startAddr += 2;
                else
                    startAddr ++;

                startAddress = ExcelCellBase.GetAddress(5, startAddr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startAddr);
                ws.Cells[startAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[startAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            startAddr = datum + measurementItemCount;
            // Dotted lines between data rows. The loop stops one row short, so the last row keeps
            // the thin outer border.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                startAddress = ExcelCellBase.GetAddress(index + 7, datum, index + 7, startAddr);
                ws.Cells[startAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values into its column or columns, using the same per-item
        /// widths as the layout. datum is a local copy, so ExcelPrintData advances the caller's
        /// column separately. A null sheet or null log writes nothing.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Builds one chart group per controller and one trend per item, in _mi order. Both entries
        /// of a two-part trend use the same address; the trailing flag tells the measured series
        /// (false) from the setting series (true).
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup result = new Common.ExcelDraw.ExcelTrendGroup();

            result.GroupTitle = controller.Name;

            ExcelTrenditems trend = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    trend = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    trend = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                result.list.Add(trend);
            }
            return result;
        }

        /// <summary>
        /// Names are added in _mi order, so position i here matches GetTrendDataItemAddress(i).
        /// Returns the count, or -1 when items is null.
        /// </summary>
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
        /// An index at or past the end returns 0xFFFF as a no-address marker, e.g. index 8 with the
        /// eight items here.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }
        #endregion Trend Function

        #region Polling Function
        /// <summary>
        /// A single-entry plan is reported as -1 rather than 1. This controller has two entries, so
        /// it returns 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1)
                return -1;

            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for one poll. Index 1 asks for 83 registers from 300 with function 3;
        /// indexes past the end give null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Validates one poll reply and buffers it. DataBufferingCount picks the poll the reply
        /// belongs to and sets the expected size to Quantity × 2 + 5, the byte count of a
        /// function-3 reply (address, function, byte count, data, two-byte CRC). Any size mismatch
        /// clears the buffer so the whole sequence restarts. Returns true only when a later reply
        /// completes the set, which signals that views can be refreshed.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int pkt_size = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from byte 0 with length − 2, keeping its header in
                // front of the data.
                if (length == pkt_size)
                    controller.BufferingData(packet, 0, length - 2); // 최종 Data만 남김
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == pkt_size)
                {
                    // Later replies start at byte 3, which skips the address, function and
                    // byte-count header so their data follows on from the first block.
                    controller.BufferingData(packet, 3, length - 3);
                    // 전체 List 를 받으면 감시반에서 Detail View 갱신
                    return true;
                }
                else
                {
                    // 전체 리스트를 다시 받아야 함
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }
        #endregion Polling Function

        #region Print Function
        /// <summary>
        /// Print width in units: 100 for an item with a setting column and 50 otherwise, matching
        /// the widths PrintLogData uses. Eight one-column items give 400.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int result = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    result += 100;
                else
                    result += 50;
            }
            return result;
        }

        /// <summary>
        /// Draws one page section: the controller title spanning the full width, then the item
        /// names, then the setting/measure labels, then each item's values through
        /// PrintLogDataItem. The per-item widths must stay equal to those in GetPrintPageWidth, or
        /// the title no longer spans the columns.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int countValue = 0;
            const int top = 70;
            int pagewing = GetPrintPageWidth();

            int measurementWidth = 50;
            int measurementWidth2 = measurementWidth * 2;
            int yDelta = 20;
            int yTitleDelta = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pagewing, yTitleDelta, mSFAlignmentCenter);

            // Header rows are 30 high for the title and 20 for each of the next two, so values
            // start at y 140 (70 + 30 + 20 + 20).
            int curY = top + yTitleDelta;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + countValue, curY, measurementWidth2, yDelta, mSFAlignmentCenter);
                    countValue += measurementWidth2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + countValue, curY, measurementWidth, yDelta, mSFAlignmentCenter);
                    countValue += measurementWidth;
                }
            }
            curY += yDelta;
            countValue = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + countValue, curY, measurementWidth, yDelta, mSFAlignmentCenter);
                    countValue += measurementWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + countValue, curY, measurementWidth, yDelta, mSFAlignmentCenter);
                    countValue += measurementWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + countValue, curY, measurementWidth, yDelta, mSFAlignmentCenter);
                    countValue += measurementWidth;
                }
            }

            curY += yDelta;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset is the parameter copy, so moving it per item does not affect the
                // caller.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, curY, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += measurementWidth2;
                else
                    leftOffset += measurementWidth;
            }
        }
        #endregion Print Function

        #region UI function
        /// <summary>
        /// Builds this model's detail view and runs InitializeUI before returning it, so the caller
        /// receives a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_HVAC_DDC470_BRINEBEX_V105(controller);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// The list entry shows two values, labelled with the temperature and humidity names and
        /// units used in _mi; the other two label slots are empty.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                    , "현재온도", "℃"
                                    , "현재습도", "%"
                                    , "", ""
                                    , "", ""
                                    , 2
                                    , false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list entry from registers 213 and 214, read as signed 16-bit values, scaled by
        /// 0.1 and shown with one decimal. Raw 235 gives '23.5℃' and raw −50 gives '-5.0℃'. Run and
        /// warning flags are copied from the controller, and IsConnected is set true, whereas
        /// NoReplyForControllerItem resets the entry instead.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value = CalAddress.mGetConverterAddrToInt16(packet, 0xD5);    //213
            item.Value1Current = $"{value * 0.1:F1}℃";

            value = CalAddress.mGetConverterAddrToInt16(packet, 0xD6);          //214
            item.Value2Current = $"{value * 0.1:F1}%";
            
            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;

            item.ShowDefrosting = false;


            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Delegates to the shared BaseFPPProcess instance with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion UI function

        #region Control Function
        /// <summary>
        /// Changes the run flag in register 244, the register CheckControllerIsRunning reads, with
        /// 'Run' and 'Stop' as the labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sets the controller clock with one function-16 write of six registers starting at 200
        /// (0xC8): hour, minute, second, day, month, and year minus 2000. If no packet is built,
        /// nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] cmd = GetFC16Packet(controller.ID, 0xC8, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (cmd == null)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, cmd, cmd.Length);
        }
        #endregion Control Function
    }
}
