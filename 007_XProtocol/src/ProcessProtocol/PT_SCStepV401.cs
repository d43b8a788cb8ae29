/*
 * Acts as the protocol handler for one controller type: it describes setting changes, reads alarm
 * and running flags from a data buffer, keeps and summarizes four temperature trends, and renders
 * them to an Excel daily report, a printed page and the list and floor-plan views.
 * TrendDataLogging updates per-channel max/min/sum/count in controller.loggingDataForStatus on
 * each call. SummaryTrendData later turns those values into a TrendLogItems and then calls
 * controller.ClearLoggingBuffer. Addresses 267 to 270 tie the four channels together in order:
 * inlet, outlet, discharge and supercooling temperature. These addresses serve as trend keys,
 * Excel template columns, report rows, print columns and the results of GetTrendDataItemAddress.
 * ExcelPrintData must draw the layout before the values, and it moves the caller's datum on so the
 * next block does not overlap.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

using XLanguage;
using XControls;
using Common;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Screw Coller Step 프로토콜
    /// </summary>
    public class PT_SCStepV401 : BaseProcessProtocolData, IProcessProtocolData
    {


        /// <summary>
        /// Backing field for the shared instance. It is volatile because Instance reads it outside
        /// the lock, so other threads must see the completed write of a fully constructed object.
        /// </summary>
        static volatile PT_SCStepV401 _instance = null;
        /// <summary>
        /// Lock object used only by Instance while it creates the shared object.
        /// </summary>
        static object syncRoot = new object();
        /// <summary>
        /// Lazily creates and returns one shared handler. Because the constructor is public, other
        /// code can still make separate instances.
        /// </summary>
        public static PT_SCStepV401 Instance()
        {
            // The first check skips the lock once the instance exists, so later calls cost only a
            // field read.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_SCStepV401();
                }
            }

            return _instance;
        }

        public PT_SCStepV401()
        { }


        /// <summary>
        /// Returns a one-line description of a written setting, built from the item name, the
        /// localized "changed" text and a value rendering chosen by address. Any address not listed
        /// returns string.Empty. Enumerated settings map 0, 1, 2 and so on to localized words and
        /// show "Unknown" for anything else. Plain measurements show the number followed by
        /// itemUnit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string result = string.Empty;

            // The cases are grouped by how the value is shown: as a raw number, as 0 meaning
            // unused, as an enumeration, or with a special sentinel.
            switch (address)
            {
                //Value
                case 200:// 응축수출구온도
                case 201:// 물열교환기출구온도
                case 207:// 물유량
                case 208:// 압축기운전전류량
                case 209:// 압축기운전시간
                case 237:// 외기온도
                case 239:// 냉수출구설정온도
                case 242:// LP
                case 243:// HP
                case 244:// 흡입
                case 245:// 토출
                case 249:// 주파수
                case 250:// 전자팽창밸브개도
                case 251:// 바이패스밸브개도
                case 252:// 액인젝션밸브개도
                    // Raw value group. For example, name "X", value 7.5 and unit "℃" give "X
                    // <changed> : 7.5℃". The value goes through the default double formatting, so
                    // no rounding is applied here.
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 202:// 0 물펌프
                case 203:// 1 압축기
                case 204:// 2 팬인버터
                case 206:// 4 댐퍼
                case 213:// 11 동계
                case 214:// 12 정지(GE) 보열기
                case 215:// 13 과열(IP)
                case 218:// 16 응축수온몿버출구온도
                case 219:// 17 응축수펌프
                case 220:// 18 응축수팬
                case 221:// 19 응축수정지(GE)
                case 222:// 20 응축수과열(IP)
                case 223:// 21 제상
                case 224:// 22 저온보호
                case 225:// 23 고온
                case 226:// 24 서모정지
                case 235:// 33  중계로출구온도 사용유무
                case 236:// 34 중계로출구 P 고온 설정
                case 240:// 38 난방급탕순환펌프
                case 253:// 53 바이패스사용 유무
                case 254:// 54 액인젝션 사용유무 
                    // A value of 0 prints the localized "unused" word with no unit. Any other
                    // value, negative ones included, prints the number and unit.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 205:// 5 인버터 압축기  
                    // For address 205 there are three outcomes: 0 gives unused, exactly 251 gives
                    // the literal text "LP" instead of a number (with two spaces before the
                    // colon), and any other value gives the number and unit.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : (value == 251) ? string.Format("{0} {1}  : LP", itemName, Res2Str("changed")) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 210:// 6 운전모드
                    // Operating mode: 0, 1 and 2 pick one of three localized words. Any other
                    // value, such as 3 or 1.5, falls through to "Unknown".
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("eng_unit")) :
                        (value == 2) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heatpump")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 211:// 7 냄난방 제어
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 212:// 8 난방운전 방식
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 216:// 14  물온도 센서 설치
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("outlet_sensor")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inlet_sensor")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 217:// 15 열교환 모드
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 227:// 25 서모드불감대
                case 228:// 26 서모온도불감대
                    // Uses exact double equality, so only a value equal to -50.1 as a double shows
                    // "unused". A value such as -50.0 or -50.10001 prints as a number with its
                    // unit.
                    result = (value == -50.1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 238:// 34 중계로 출구온도 제어 모드
                    // Four-way enumeration, 0 to 3. Value 0 is shown as unused rather than as a
                    // mode.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_cooling")) :
                        (value == 2) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_heating")) : (value == 3) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_cooling_heating")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 246:// 42 제상방식
                    // Same 0 to 3 pattern. Here 0 also means unused and 1 to 3 name the method.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural")) :
                        (value == 2) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater")) : (value == 3) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 247:// 43 제상 시작 조건
                    // Start condition. Here 0 is a real choice, not "unused", and only 0 to 3 are
                    // recognised.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle")) :
                        (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper")) :
                        (value == 2) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp")) :
                        (value == 3) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_sync")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 248:// 44 제상 종료조건
                    // End condition with the same 0 to 3 range. Value 3 shares the same localized
                    // word as the start-condition case.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time")) :
                        (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper")) :
                        (value == 2) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp")) :
                        (value == 3) ? string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_sync")) : string.Format("{0} {1} : Unknown", itemName, Res2Str("changed")); break;
                case 259: // Operate control
                    // Unlike the other cases, this one puts "changed" after the option word. Any
                    // value other than 0 or 1 keeps result as string.Empty.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("step1_control"), Res2Str("changed")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("step3_control"), Res2Str("changed")) : result;
                    break;
                case 277: // 69 유압알람리셋
                    // Same layout as address 259. Values other than 0 or 1 return an empty string.
                    result = (value == 0) ? string.Format("{0} {1} : {2}", itemName, Res2Str("oil_dp"), Res2Str("changed")) : (value == 1) ? string.Format("{0} {1} : {2}", itemName, Res2Str("defrost"), Res2Str("changed")) : result;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears items and fills it with bit position
        /// to localized alarm text, then returns how many were added. data[128] supplies keys 0 to
        /// 7 and data[127] supplies keys 8 to 15. For example, data[128] = 0x05 and data[127] =
        /// 0x80 give keys 0, 2 and 15 and a return of 3. The buffer must hold at least 129 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // The first group of eight alarms is read from byte 128, bit 0 first.
            ushort start = 128;

            //(Word) 알람-1
            if ((data[start] & 0x0001) > 0) items.Add(0, Res2Str("int_hps_alarm"));
            if ((data[start] & 0x0002) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[start] & 0x0004) > 0) items.Add(2, string.Format("{0}/{1}", Res2Str("pump_alarm"), Res2Str("fan_alarm")));
            if ((data[start] & 0x0008) > 0) items.Add(3, Res2Str("oil_circulation_alarm"));
            if ((data[start] & 0x0010) > 0) items.Add(4, Res2Str("oil_level_alarm"));
            if ((data[start] & 0x0020) > 0) items.Add(5, Res2Str("lps_dev"));
            if ((data[start] & 0x0040) > 0) items.Add(6, Res2Str("inlet_temper_sensor_alarm"));
            if ((data[start] & 0x0080) > 0) items.Add(7, Res2Str("outlet_temper_sensor_alarm"));

            // The second group comes from the byte before it, so the key order 8 to 15 runs
            // against byte order.
            start = 127;
            //(Word) 알람-2
            if ((data[start] & 0x0001) > 0) items.Add(8, Res2Str("discharge_temper_sensor"));
            if ((data[start] & 0x0002) > 0) items.Add(9, Res2Str("alarm_low_temper"));
            if ((data[start] & 0x0004) > 0) items.Add(10, Res2Str("water_flow_alarm"));
            if ((data[start] & 0x0008) > 0) items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[start] & 0x0010) > 0) items.Add(12, Res2Str("supercooling_sensor"));
            if ((data[start] & 0x0020) > 0) items.Add(13, Res2Str("supercooling_alarm"));
            if ((data[start] & 0x0040) > 0) items.Add(14, Res2Str("defrost_overheat_alarm"));
            if ((data[start] & 0x0080) > 0) items.Add(15, Res2Str("oil_dp_alarm"));

            // Count() here is the LINQ extension. On a Dictionary it gives the same result as the
            // Count property.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of data[126] is set. The other bits of that
        /// byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[126] & 0x0001) > 0) return true;
            else return false;
        }

        /// <summary>
        /// True whenever either alarm byte is non-zero. For the same buffer, that is exactly when
        /// CheckWarningData would add at least one item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[127] > 0 || data[128] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Called once per sample. For channel n (0 to 3), bit n of recent_data[41] enables it and
        /// recent_data[67 + n] × 0.1 is its value. The first enabled sample after a reset seeds
        /// max, min and sum, and later samples widen max/min and add to sum. When the bit is clear,
        /// count goes back to 0, so the next enabled sample starts a fresh aggregate. For example,
        /// raw readings 235 and 241 give max 24.1, min 23.5, sum 47.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double saveValue;
            //자동운전중에만 로그 데이터 저장
            if ((controller.recent_data[41] & 0x0001) > 0)
            {
                // Raw readings are tenths, so 235 becomes 23.5. Any negative value the buffer
                // holds keeps its sign.
                saveValue = controller.recent_data[67] * 0.1;
                // A count of zero marks an empty aggregate. Seeding all three fields here means
                // stale max/min/sum from an earlier run never leak into a new one.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = saveValue;
                    controller.loggingDataForStatus[0].min = saveValue;
                    controller.loggingDataForStatus[0].sum = saveValue;
                }
                else
                {
                    if (saveValue > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = saveValue;
                    if (saveValue < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = saveValue;
                    controller.loggingDataForStatus[0].sum += saveValue;
                }
                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                // Only count is cleared. The old max/min/sum stay in place until the next enabled
                // sample overwrites them in the seeding branch.
                controller.loggingDataForStatus[0].count = 0;
            }

            // Channel 1 uses enable bit 0x02, reading recent_data[68] into slot 1, which is
            // reported as address 268.
            if ((controller.recent_data[41] & 0x0002) > 0)
            {
                saveValue = controller.recent_data[68] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = saveValue;
                    controller.loggingDataForStatus[1].min = saveValue;
                    controller.loggingDataForStatus[1].sum = saveValue;
                }
                else
                {
                    if (saveValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = saveValue;
                    if (saveValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = saveValue;
                    controller.loggingDataForStatus[1].sum += saveValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                controller.loggingDataForStatus[1].count = 0;
            }

            // Channel 2 uses enable bit 0x04, reading recent_data[69] into slot 2, which is
            // reported as address 269.
            if ((controller.recent_data[41] & 0x0004) > 0)
            {
                saveValue = controller.recent_data[69] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = saveValue;
                    controller.loggingDataForStatus[2].min = saveValue;
                    controller.loggingDataForStatus[2].sum = saveValue;
                }
                else
                {
                    if (saveValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = saveValue;
                    if (saveValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = saveValue;
                    controller.loggingDataForStatus[2].sum += (double)saveValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // Channel 3 uses enable bit 0x08, reading recent_data[70] into slot 3, which is
            // reported as address 270.
            if ((controller.recent_data[41] & 0x0008) > 0)
            {
                saveValue = controller.recent_data[70] * 0.1 ;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = saveValue;
                    controller.loggingDataForStatus[3].min = saveValue; 
                    controller.loggingDataForStatus[3].sum = saveValue;
                }
                else
                {
                    if (saveValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = saveValue;
                    if (saveValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = saveValue;
                    controller.loggingDataForStatus[3].sum += (double)saveValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

        }


        /// <summary>
        /// Builds one trend record per channel with a non-zero count. Each record carries the max,
        /// the mean (sum / count) and the min, all rounded to one decimal, under address 267 +
        /// channel. Channels with count 0 are left out, so the result may hold zero to four
        /// entries. For example, max 24.14, sum 47.6 and count 2 give 24.1, 23.8 and the min.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // sv holds the maximum, ls the minimum and lm the mean. They are reused across
            // channels but always reassigned before use.
            double sv = 0, ls = 0, lm = 0;
            TrendLogItems item = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                sv = controller.loggingDataForStatus[0].max;
                sv = Math.Round(sv, 1);
                ls = controller.loggingDataForStatus[0].min;
                ls = Math.Round(ls, 1);
                // Cannot divide by zero, because this block runs only when count > 0.
                lm = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                lm = Math.Round(lm, 1);

                // Arguments go in the order max, mean, min. The same order is used for all four
                // addresses.
                item.AddTrendItem(267, sv, lm, ls, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                sv = controller.loggingDataForStatus[1].max;
                sv = Math.Round(sv, 1);
                ls = controller.loggingDataForStatus[1].min;
                ls = Math.Round(ls, 1);
                lm = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                lm = Math.Round(lm, 1);
                item.AddTrendItem(268, sv, lm, ls, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                sv = controller.loggingDataForStatus[2].max;
                sv = Math.Round(sv, 1);
                ls = controller.loggingDataForStatus[2].min;
                ls = Math.Round(ls, 1);
                lm = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                lm = Math.Round(lm, 1);
                item.AddTrendItem(269, sv, lm, ls, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                sv = controller.loggingDataForStatus[3].max;
                sv = Math.Round(sv, 1);
                ls = controller.loggingDataForStatus[3].min;
                ls = Math.Round(ls, 1);
                lm = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                lm = Math.Round(lm, 1);
                item.AddTrendItem(270, sv, lm, ls, 0, false);
            }

            // Called only after all four channels have been read, so the summary above sees the
            // aggregates built since the previous summary.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period at the local clock time.
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }
        /// <summary>
        /// Draws one controller's block into the daily report at column offset datum. It then
        /// advances datum by 4, one for each trend item, so the next controller's block starts
        /// after it. If either step throws, it returns false, and datum is left unchanged because
        /// the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Step 02.1. 엑셀 cell layout 설정
                ExcelBaseLayoutForScrewCoolerStepV401Daily(worksheet, datum, controller.Name);
                // Step 02.2. 엑셀 cell 에 LOG DATA를 출력
                ExcelPrintDataForScrewCoolerStepV401Daily(worksheet, datum, log);

                datum += 4; // 4 line++
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Defines the four Excel trend columns. Their addresses and order match
        /// GetTrendDataItemAddress and the report rows.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup collectionGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                new ExcelTrenditems(Res2Str("inlet_temper"), 267) { horizontalWidth = 10, },
                new ExcelTrenditems(Res2Str("outlet_temper"), 268) { horizontalWidth = 10, },
                new ExcelTrenditems(Res2Str("discharge_temper"), 269) { horizontalWidth = 10, },
                new ExcelTrenditems(Res2Str("supercooling_temper"), 270) { horizontalWidth = 10, },
            });
            return collectionGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so datum and line here are column numbers. The
        /// block covers columns datum to datum + 3. Row 4 holds the controller name across all four
        /// columns, row 5 the item labels, row 6 the "measure" labels, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT the records. If ws is null the method returns without
        /// drawing.
        /// </summary>
        private void ExcelBaseLayoutForScrewCoolerStepV401Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int line = datum;   //가로 세로는 반대임 - 반대로 생각해서 코드 읽어주세요.  line은 세로한줄을 의미함
            string cellRange = string.Empty;

            // Step 02.1.1. Show label
            line = datum + 3;
            // Row 4 from column datum to datum + 3 is merged into one title cell for the
            // controller name.
            cellRange = ExcelCellBase.GetAddress(4, datum, 4, line);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", true, ref excelFontColor,
                ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            // Step 02.1.2. Show trend condition
            line = datum;
            // Since line equals datum here, this range is the single cell at row 5, column datum,
            // which gets the first item label.
            cellRange = ExcelCellBase.GetAddress(5, datum, 5, line);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("inlet_temper"));

            int colLoc = 5;
            // Each following label moves one column to the right in row 5. colLoc stays 5 because
            // it is the row, not the column.
            line++;
            cellRange = ExcelCellBase.GetAddress(colLoc, line, 5, line);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("outlet_temper"));

            colLoc = 5;
            line++;
            cellRange = ExcelCellBase.GetAddress(colLoc, line, 5, line);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor,
                 ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("discharge_temper"));

            colLoc = 5;
            line++;
            cellRange = ExcelCellBase.GetAddress(colLoc, line, 5, line);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor,
                 ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("supercooling_temper"));

            // Step 02.1.3. Show datum label
            line = datum;
            cellRange = ExcelCellBase.GetAddress(6, line);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            // Each of the four columns is set to width 14 as its measure label is written.
            ws.Column(line).Width = 14;
            // The pre-increment moves to the next column before its address is built. After three
            // of these, line ends at datum + 3.
            cellRange = ExcelCellBase.GetAddress(6, ++line);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(line).Width = 14;
            cellRange = ExcelCellBase.GetAddress(6, ++line);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(line).Width = 14;
            cellRange = ExcelCellBase.GetAddress(6, ++line);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(line).Width = 14;


            // Step 02.1.4. Shape border
            // Step 02.1.4.1. Set border around
            line = datum + 3;
            // The four corners span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum to datum + 3.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, line),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line),
                ExcelBorderStyle.Thin);
            // Step 02.1.4.2. Set cross border
            line = datum + 3;
            // The item label row 5 gets thin lines above and below across all four columns.
            cellRange = ExcelCellBase.GetAddress(5, datum, 5, line);
            ws.Cells[cellRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            line = datum;
            line += 3;
            // Row 6, which holds the measure labels, gets a thin bottom line to separate the
            // headers from the records.
            cellRange = ExcelCellBase.GetAddress(6, datum, 6, line);
            ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            line = datum + 1;
            // A thin left edge on column datum + 1 from row 5 to the last record row. The next two
            // ranges do the same for datum + 2 and datum + 3, leaving row 4's merged title
            // unsplit.
            cellRange = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
            ws.Cells[cellRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            line++;
            cellRange = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
            ws.Cells[cellRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            line++;
            cellRange = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
            ws.Cells[cellRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            line = datum + 3;
            // Adds dotted bottom lines to record rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last record row is skipped because it is the
            // bottom edge passed to SetBorderAround.
            for (int count = 0; count < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); count++)
            {
                cellRange = ExcelCellBase.GetAddress(count + 7, datum, count + 7, line);
                ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes the avg of each record whose bSet is true into row i + 7 of that item's column,
        /// for items 267 to 270 in columns datum to datum + 3. Records without bSet leave their
        /// cell blank. Each LogValue array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries, otherwise the exception reaches ExcelPrintData and it returns false.
        /// </summary>
        private void ExcelPrintDataForScrewCoolerStepV401Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int line = datum;    //가로 세로는 반대임 - 반대로 생각해서 코드 읽어주세요.  line은 세로한줄을 의미함
            string cellRange = string.Empty;

            // 데이터가 없으면 로그 자체를 넣지 않음.
            if (logValues.ContainsKey(267))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(267, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress(i + 7, line);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    lv[i].avg);
                            }
                        }
                    }
                }
            }

            // line advances even when 267 is absent, so each address always lands in its own fixed
            // column.
            line++;
            if (logValues.ContainsKey(268))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(268, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress(i + 7, line);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    lv[i].avg);
                            }
                        }
                    }
                }
            }

            line++;
            if (logValues.ContainsKey(269))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(269, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress(i + 7, line);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    lv[i].avg);
                            }
                        }
                    }
                }
            }

            line++;
            if (logValues.ContainsKey(270))
            {
                LogValue[] lv = null;

                if (logValues.TryGetValue(270, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress(i + 7, line);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    lv[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it lists the four labels in the order whose
        /// indexes GetTrendDataItemAddress maps to 267 to 270, and returns 4.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("outlet_temper"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("supercooling_temper"));
            return items.Count();
        }

        /// <summary>
        /// Converts a trend index from 0 to 3 into its address. Any other index, negative ones
        /// included, returns UInt16.MaxValue (65535).
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            UInt16 result = UInt16.MaxValue;
            if (index == 0) result = (UInt16)267;
            else if (index == 1) result = (UInt16)268;
            else if (index == 2) result = (UInt16)269;
            else if (index == 3) result = (UInt16)270;

            return result;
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
        /// 200 matches the four 50-unit columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Lays out one controller's page column. The name goes at y 70 with height 30, the item
        /// labels at y 100, the measure labels at y 120, and values from y 140. The four item
        /// columns sit at leftOffset + 0, 50, 100 and 150.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int cY = 70;
            int PageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, cY, PageWidth, 30, mSFAlignmentCenter);
            cY += 30;

            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_temper"), g, mNormalFont, leftOffset + 50, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling_temper"), g, mNormalFont, leftOffset + 150, cY, 50, 20, mSFAlignmentCenter);
            cY += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, cY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, cY, 50, 20, mSFAlignmentCenter);
            cY += 20;

            int subLine = cY;
            // bPreLongValue is passed by value, so PrintLogDataItem cannot change it here. It
            // stays false, and each column advances leftOffset by 50.
            bool bPreLongValue = false;
            PrintLogDataItem(g, 267, logValues, leftOffset, cY, bPreLongValue, PageNo);
            leftOffset += bPreLongValue ? 100 : 50;

            bPreLongValue = false;
            PrintLogDataItem(g, 268, logValues, leftOffset, cY, bPreLongValue, PageNo);
            leftOffset += bPreLongValue ? 100 : 50;

            bPreLongValue = false;
            PrintLogDataItem(g, 269, logValues, leftOffset, cY, bPreLongValue, PageNo);
            leftOffset += bPreLongValue ? 100 : 50;

            bPreLongValue = false;
            PrintLogDataItem(g, 270, logValues, leftOffset, cY, bPreLongValue, PageNo);
        }

        /// <summary>
        /// The detail view is created for this controller and InitializeUI is called before it is
        /// returned, so callers get a view that is ready to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView item = new DV_SCStepV401(controller, controller.Name);
            item.InitializeUI();
            return item;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The four values start as the placeholder "-0.0℃" until UpdateUIForControllerItem
            // fills them.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("inlet_temper"), "-0.0℃", Res2Str("outlet_temper"), "-0.0℃", Res2Str("discharge_temper"), "-0.0℃", Res2Str("supercooling_temper"), "-0.0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Bit n of packet[86] (0x01, 0x02, 0x04, 0x08) decides whether value n + 1 is shown. Each
        /// value is a signed 16-bit word stored high byte first at packet[137 + 2n]. The bytes are
        /// swapped into temp so that BitConverter on a little-endian machine reads it correctly,
        /// and the result is scaled by 0.1. For example, 0x00 then 0xEB becomes 235, shown as
        /// "23.5℃", and 0xFF then 0x9C becomes -100, shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // One two-byte buffer is reused for all four values, because each is fully overwritten
            // before it is converted.
            byte[] temp = new byte[2];
            Int16 sData;

            if ((packet[86] & 0x01) > 0)
            {
                item.IsShowValue1 = true;
                temp[0] = packet[138];
                temp[1] = packet[137];
                sData = BitConverter.ToInt16(temp, 0);
                item.Value1Current = string.Format("{0:F1}℃", sData * 0.1);
            }
            else
                item.IsShowValue1 = false;

            if ((packet[86] & 0x02) > 0)
            {
                item.IsShowValue2 = true;
                temp[0] = packet[140];
                temp[1] = packet[139];
                sData = BitConverter.ToInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}℃", sData * 0.1);
            }
            else
                item.IsShowValue2 = false;

            if ((packet[86] & 0x04) > 0)
            {
                item.IsShowValue3 = true;
                temp[0] = packet[142];
                temp[1] = packet[141];
                sData = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}℃", sData * 0.1);
            }
            else
                item.IsShowValue3 = false;

            if ((packet[86] & 0x08) > 0)
            {
                item.IsShowValue4 = true;
                temp[0] = packet[144];
                temp[1] = packet[143];
                sData = BitConverter.ToInt16(temp, 0);
                item.Value4Current = string.Format("{0:F1}℃", sData * 0.1);
            }
            else
                item.IsShowValue4 = false;

            // Running and warning come from the controller's flags rather than from this packet.
            // Reaching this point marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_SCDDC400RV401001 instance, with the
            // same packet passed through.
            FPP_SCDDC400RV401001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager.ChangeBit at address 261, with bRun
            // selecting between the "Run" and "Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 261, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
