/*
 * Decodes controller packets and builds write requests for several device models, each in its own
 * static helper class with no shared mutable state. Most readers take a packet byte array and a
 * register address and get a value through Util.CalAddress or the local address-to-position math.
 * They turn that value into a label, a scale, a state enum or a number. The bit helpers extract,
 * set and clear masked fields in a byte or 16-bit word and return the new value instead of
 * changing their input. The heat pump helper reads a Controller's recent_data and returns the
 * address, value and log text for a run/stop toggle.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace XProtocol.Utility
{
    public class Util_Accura3300
    {
        public static readonly ushort START_ADDR = 11013;
    }

    /// <summary>
    /// BFU Control.
    /// </summary>
    public class Util_BFU3StepControlV100
    {
        /// <summary>
        /// Works out one blower unit's state from shared bit fields, counting idx_bfu from 1. Its
        /// run flag is bit idx_bfu-1 of current_bfu_run and its alarm flag is bit idx_bfu+3 of
        /// bfu_alarm, so unit 2 uses run bit 1 and alarm bit 5. A stopped unit is OFF, and a
        /// running unit with its alarm bit set is ALARM; otherwise the speed bits decide. An index
        /// above bfu_numbers gives UNKNOWN.
        /// </summary>
        public static XControls.FAN_STATE GetBFUState(int idx_bfu, int bfu_numbers, ushort current_bfu_run, uint bfu_alarm, int bfu_speed)
        {
            if (idx_bfu > bfu_numbers)
                return XControls.FAN_STATE.UNKNOWN;

            XControls.FAN_STATE fstate = XControls.FAN_STATE.UNKNOWN;

            int idx_bit_bfu_run = idx_bfu - 1;
            int idx_bit_bfu_alarm = idx_bfu + 3;
            // Shift binds tighter than &, so this is (current_bfu_run >> n) & 1, a single-bit
            // test.
            if ((current_bfu_run >> idx_bit_bfu_run & 0x1) > 0)
            {
                if ((bfu_alarm >> idx_bit_bfu_alarm & 0x1) != 0x0)
                {
                    fstate = XControls.FAN_STATE.ALARM;
                }
                else
                {
                    // The speed bits are not indexed by unit, so every running unit without an
                    // alarm gets the same speed. Bit 0 wins over bit 1 and bit 1 over bit 2, so
                    // 0x3 gives HIGH, and no speed bit set gives OFF.
                    if ((bfu_speed & 0x1) > 0)
                    {
                        fstate = XControls.FAN_STATE.HIGH;
                    }
                    else if ((bfu_speed >> 1 & 0x1) > 0)
                    {
                        fstate = XControls.FAN_STATE.MEDIUM;
                    }
                    else if ((bfu_speed >> 2 & 0x1) > 0)
                    {
                        fstate = XControls.FAN_STATE.LOW;
                    }
                    else
                    {
                        fstate = XControls.FAN_STATE.OFF;
                    }
                }
            }
            else
            {
                fstate = XControls.FAN_STATE.OFF;
            }

            return fstate;
        }
    }

    class Util_DPC3HL_20160317
    {
        /// <summary>
        /// Maps the refrigerant code read at address 22 to its name: codes 0 to 3 give a name, any
        /// other code gives "unknown", and a null packet gives an empty string.
        /// </summary>
        public static string GetRefrigerantGas(byte[] data)
        {
            if (data == null)
                return string.Empty;

            int gas = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)22);
            switch (gas)
            {
                case 0:
                    return "R22";
                case 1:
                    return "R134A";
                case 2:
                    return "R404A";
                case 3:
                    return "R407C";
                default:
                    return "unknown";
            }
        }
    }

    /// <summary>
    /// MPC4HLO 제품 관련 함수를 관리하는 Util class이다.
    /// </summary>
    public class Util_MPC4HLO_20170412
    {
        /// <summary>
        /// 압력 단위 Resource 읽어오는 함수
        /// </summary>
        /// <param name="data"> 지정된 packet data입니다 </param>
        /// <param name="scale"> string Type의 Format 형식을 결정하는 변수 입니다. ex) "0.0", "0.00" </param>
        public static string GetPressureUnit(byte[] data, out double scale)
        {
            // Scale is assigned even for a null packet because an out parameter must be set on
            // every path; this case gives 1 with an empty unit.
            if (data == null)
            {
                scale = 1;
                return string.Empty;
            }

            // The unit code at address 21 picks both the label and the factor a raw reading is
            // multiplied by. Codes 0 and 1 scale by 0.1, code 2 by 0.01, and code 3 and unknown
            // codes by 1. GetPressureScale holds the same code-to-scale table, so a change here
            // must be matched there.
            int unit = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)21);
            switch (unit)
            {
                case 0:
                scale = 0.1;
                    return "㎏f";
                case 1:
                scale = 0.1;
                    return "bar";
                case 2:
                scale = 0.01;
                    return "㎫";
                case 3:
                    scale = 1;
                    return "psi";
                default:
                    scale = 1;
                    return string.Empty;
            }
        }


        /// <summary>
        /// Uses the same names as the other refrigerant helper for codes 0 to 3 and adds codes 4 to
        /// 6.
        /// </summary>
        public static string GetRefrigerantGas(byte[] data)
        {
            if (data == null)
                return string.Empty;

            int gas = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)22);
            switch (gas)
            {
                case 0:
                    return "R22";
                case 1:
                    return "R134A";
                case 2:
                    return "R404A";
                case 3:
                    return "R407C";
                case 4:
                    return "R410A";
                case 5:
                    return "R507";
                case 6:
                    return "R23";
                default:
                    return "unknown";
            }
        }

        /// <summary>
        /// Gives the scale for a unit code that was already read, matching the table in
        /// GetPressureUnit; unknown codes fall back to 1.
        /// </summary>
        public static double GetPressureScale(int value)
        {
            switch (value)
            {
                case 0:
                    return 0.1;
                case 1:
                    return 0.1;
                case 2:
                    return 0.01; 
                case 3:
                    return 1;
                default:
                    return 1; 
            }
        }


        /// <summary>
        /// 실수 Format("F2")를 동적 포매팅으로 처리하다.
        /// </summary>
        /// <param name="scale"> F2라는 입력값이 들어오면 나머지는 index로 포매팅한다. </param>
        public static string DoubleStringFormat(int index, double scale, string unit)
        {
            // Builds a composite format string rather than a formatted number. The precision is
            // how many times scale must be multiplied by 10 to reach at least 1. For index 1,
            // scale 0.1 and unit "bar", one step reaches 1, giving "{1:F1}bar". A scale of 1 or
            // more gives F0, and the doubled braces become literal braces for a later
            // string.Format.
            int precision = 0;

            double dTmp = scale;
            while (dTmp < 1)
            {
                precision++;
                dTmp *= 10;
            }

            return string.Format("{{{0}:F{1}}}{2}", index, precision, unit);
        }
    }

    /// <summary>
    /// 스크류 컨버터 Util class
    /// </summary>
    public class Util_SCSEWONSCREW100001
    {
        /// <summary>
        /// 여러개의 비트가 조합된 값에서 특정 값을 추출하는 함수
        /// </summary>
        /// <param name="startBitIndex"> 1 = 0x1 / 8 = 0x8</param>
        /// <param name="length"> 입력값은 0~16이다 </param>
        public static UInt16? ExtractMultiBitsValue(byte[] src, UInt16 address, int startBitIndex, int length)
        {
            // Only 1 to 16 bits fit in a 16-bit word, so any other length gives null instead of an
            // exception.
            if ((length < 1) || (length > 16))
                return null;

            UInt16? result = null;

            UInt16 tmp = Util.CalAddress.mGetConverterAddrToUInt16(src, address);

            // 마스크 입력
            UInt16[] mask = { 0x1, 0x3, 0x7, 0xF, 0x1F, 0x3F, 0x7F, 0xFF, 0x1FF, 0x3FF, 0x7FF, 0xFFF, 0x1FFF, 0x3FFF, 0x7FFF, 0xFFFF };

            // mask[length - 1] has the low length bits set, and startBitIndex is a right-shift
            // count with bit 0 as the least significant bit. For a word of 0x00B0, startBitIndex 4
            // and length 3, 0x00B0 >> 4 is 0xB, and 0xB & 0x7 gives 3.
            result = ExtractBits(tmp, mask[length - 1], startBitIndex);


            return result;
        }


        /// <summary>
        /// Frame에서 해당 Address의 HI Byte를 읽어온다.
        /// </summary>
        public static byte GetConverterAddrToHighByte(byte[] src, int address)
        {
            // Each address takes two bytes after the first three bytes of the frame, high byte
            // first. Address 5 therefore has its high byte at index 13 and its low byte at 14.
            int pos = address * 2 + 3;
            return src[pos];
        }

        /// <summary>
        /// Frame에서 해당 Address의 LO Byte를 읽어온다.
        /// </summary>
        public static byte GetConverterAddrToLowByte(byte[] src, int address)
        {
            int pos = address * 2 + 3;
            return src[pos + 1];
        }

        /// <summary>
        /// 해당 주소의 Frame의 Byte위치를 반환한다.
        /// </summary>
        public static int GetConverterAddressPos(int address)
        {
            // Uses the same position rule as the byte readers: address * 2 + 3.
            int pos = 0;
            pos = address * 2 + 3;
            return pos;
        }

        public static Int16 GetSignedIntValue(byte[] packet, int address)
        {
            // BitConverter reads in the machine's byte order, so the low byte is copied first to
            // suit a little-endian host. A high byte of 0xFF and a low byte of 0xFE give -2.
            byte[] arr = new byte[2];
            int pos = GetConverterAddressPos(address);
            arr[0] = packet[pos + 1];
            arr[1] = packet[pos];

            return BitConverter.ToInt16(arr, 0);
        }

        public static UInt16 GetUnSignedIntValue(byte[] packet, int address)
        {
            // Does the same byte swap as GetSignedIntValue but reads unsigned, so 0xFF and 0xFE
            // give 65534.
            byte[] arr = new byte[2];
            int pos = GetConverterAddressPos(address);
            arr[0] = packet[pos + 1];
            arr[1] = packet[pos];

            return BitConverter.ToUInt16(arr, 0);
        }

        /// <summary>
        /// Shifts the field down to bit 0 and keeps only the bits set in area, so area must be a
        /// right-aligned mask.
        /// </summary>
        public static byte ExtractBits(byte src, byte area, int loc)
        {
            // src에서 loc를 기준으로 마스크 bit size만큼 return
            return (byte)((src >> loc) & area);
        }

        public static UInt16 ExtractBits(UInt16 src, UInt16 area, int loc)
        {
            // src에서 loc를 기준으로 마스크 bit size만큼 return
            return (ushort)((src >> loc) & area);
        }

        public static byte SetBits(byte target, byte area, int loc)
        {
            // The assignment changes only the local copy, so callers must use the return value.
            // Bits of area shifted past the type's width are dropped by the cast.
            return (target = (byte)(target | (byte)(area << loc)));
        }

        public static UInt16 SetBits(UInt16 target, UInt16 area, int loc)
        {
            return (target = (ushort)(target | (ushort)(area << loc)));
        }

        public static byte ClearBits(byte target, byte area, int loc)
        {
            // Clears the bits of area placed at loc and keeps every other bit of target; for 0xFF,
            // area 0x3 and loc 2 the result is 0xF3.
            return (target = (byte)(target & (byte)~(area << loc)));
        }

        public static UInt16 ClearBits(UInt16 target, UInt16 area, int loc)
        {
            return (target = (ushort)(target & (ushort)~(area << loc)));
        }

        public static UInt16 SetMultiBits(UInt16 current, byte newValue, int loc, int length)
        {
            // A BitArray over one byte holds 8 bits with index 0 as the least significant bit, so
            // length must not exceed 8 or the indexer throws.
            BitArray bit = new BitArray(new byte[] { newValue });

            // Copies the low length bits of newValue into current starting at loc, one bit per
            // pass, and leaves all other bits unchanged. For current 0xF0, newValue 0b101, loc 1
            // and length 3, bits 1 and 3 are set, bit 2 is cleared, and the result is 0xFA.
            for (int i = 0; i < length; i++)
            {
                if (bit[i])
                {
                    // set
                    current = SetBits(current, 0x1, loc++);
                }
                else
                {
                    // clear
                    current = ClearBits(current, 0x1, loc++);
                }
            }

            return current;
        }

        /// <summary>
        /// Walks the visual tree depth first and lazily. It yields the starting object first when
        /// it is a T, then each matching descendant in child order. A null start yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            if (dependencyObject != null)
            {
                if (dependencyObject is T)
                {
                    yield return (T)dependencyObject;
                }

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    var child = VisualTreeHelper.GetChild(dependencyObject, i);

                    foreach (var childOfType in FindVisualChildren<T>(child))
                    {
                        yield return childOfType;
                    }
                }
            }
        }
    }

    public class Util_StateController_V100
    {
        /// <summary>
        /// Maps a feature code from the packet to its localized name; codes outside 0 to 7 give the
        /// unlocalized text "unknown".
        /// </summary>
        private static string GetFeatureName(int number)
        {
            switch (number)
            {
                case 0:
                    return XLanguage.XLang.Instance.Res2Str("output");
                case 1:
                    return XLanguage.XLang.Instance.Res2Str("fan");
                case 2:
                    return XLanguage.XLang.Instance.Res2Str("lamp");
                case 3:
                    return XLanguage.XLang.Instance.Res2Str("pump");
                case 4:
                    return XLanguage.XLang.Instance.Res2Str("boiler");
                case 5:
                    return XLanguage.XLang.Instance.Res2Str("sa");
                case 6:
                    return XLanguage.XLang.Instance.Res2Str("ea");
                case 7:
                    return XLanguage.XLang.Instance.Res2Str("damper");
                default:
                    return "unknown";
            }
        }

        public static string GetDIName(byte[] data, int index)
        {
            int pos = 0;
            // Each index from 0 to 9 reads its own address, 312 plus the index. The byte at that
            // position selects the feature name and the next byte is appended as a number, so
            // bytes 1 and 3 give the fan name followed by 3. Any other index gives null.
            switch (index)
            {
                case 0:
                    pos = Util.CalAddress.mGetConverterAddressPos(312);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 1:
                    pos = Util.CalAddress.mGetConverterAddressPos(313);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 2:
                    pos = Util.CalAddress.mGetConverterAddressPos(314);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 3:
                    pos = Util.CalAddress.mGetConverterAddressPos(315);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 4:
                    pos = Util.CalAddress.mGetConverterAddressPos(316);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 5:
                    pos = Util.CalAddress.mGetConverterAddressPos(317);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 6:
                    pos = Util.CalAddress.mGetConverterAddressPos(318);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 7:
                    pos = Util.CalAddress.mGetConverterAddressPos(319);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 8:
                    pos = Util.CalAddress.mGetConverterAddressPos(320);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                case 9:
                    pos = Util.CalAddress.mGetConverterAddressPos(321);
                    return string.Format("{0}{1}", GetFeatureName(data[pos]), data[pos + 1]);
                default:
                    return null;
            }
        }
    }

    public class Util_CalneZoHeatpumpController_V100
    {
        /// <summary>
        /// Describes one write request. A default value has IsValid false, which lets callers tell
        /// that no write was built.
        /// </summary>
        public struct ControllerInfo
        {
            private bool mvIsValid;
            private int mvValue;
            private ushort mvAddress;
            private string mvComment;

            public bool IsValid { get { return mvIsValid; } set { mvIsValid = value; } }
            public int Value { get { return mvValue; } set { mvValue = value; } }
            public ushort Address { get { return mvAddress; } set { mvAddress = value; } }
            public string Comment { get { return mvComment; } set { mvComment = value; } }
        }

        public static bool IsRun(Controller controller)
        {
            if (controller == null)
                return false;

            // Run state is bit 0 of recent_data[7]; a null controller counts as not running.
            return ((controller.recent_data[7] & 0x1) > 0);
        }

        /// <summary>
        /// Heat pump write에 사용하는 기계 address 및 Send데이터, tag정보를 제공하는 func이다.
        /// 지원 모델명은 다음과 같다. ArbinExtra, DA500, DA600, DA700, SC1000, SC1100
        /// </summary>
        /// <param name="controller"> Heat pump를 지원하는 모델이 들어와야 한다. </param>
        public static ControllerInfo ToggleRun(Controller controller)
        {
            ControllerInfo mvCtrlInfo = new ControllerInfo();

            if (controller == null)
                return mvCtrlInfo;

            // Every toggle built here targets the same address, 0x4000.
            mvCtrlInfo.IsValid = true;
            mvCtrlInfo.Address = 0x4000;

            // State is read from element 7, but the value to write comes from element 8 with bit 0
            // cleared. The other bits of element 8 are therefore sent back unchanged.
            bool isRun = ((controller.recent_data[7] & 0x1) > 0);

            const int BitToChange = 0x1;
            int value = controller.recent_data[8] & ~BitToChange;
            // A running controller gets bit 0 cleared and the "stop" text, and a stopped one gets
            // bit 0 set and the "run2" text. With recent_data[8] = 0x06, the value is 0x06 when
            // running and 0x07 when stopped.
            if (isRun)
            {
                mvCtrlInfo.Value = value;
                mvCtrlInfo.Comment = string.Format("{0} {1}", controller.Name, XLanguage.XLang.Instance.Res2Str("stop"));
            }
            else
            {
                mvCtrlInfo.Value = (value | BitToChange);
                mvCtrlInfo.Comment = string.Format("{0} {1}", controller.Name, XLanguage.XLang.Instance.Res2Str("run2"));
            }

            return mvCtrlInfo;

        }
    }
}
