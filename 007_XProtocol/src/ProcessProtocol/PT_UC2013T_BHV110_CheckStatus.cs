/*
 * Reads controller status from a received data block: bit 0 of byte 96 gives the running state,
 * and bytes 97 and 98 hold sixteen alarm bits. CheckWarningData turns each set alarm bit into a
 * keyed text entry. CheckControllerIsWarning only tests whether either alarm byte is nonzero, so
 * it reports a warning exactly when CheckWarningData would return a non-empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were added, or -1 when
        /// items is null. Keys never move: bits 0-7 of byte 98 map to keys 0-7, and bits 0-7 of
        /// byte 97 map to keys 8-15. For example, data[98] = 0x05 with data[97] = 0 yields keys 0
        /// and 2 and a return of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first stops Add from throwing on a key left over from an earlier call with
            // the same dictionary.
            items.Clear();

            ushort address = 98;
            if ((data[address] & 0x01) > 0)
                items.Add(0, "FAN 경보");
            if ((data[address] & 0x02) > 0)
                items.Add(1, "COMP 경보");
            if ((data[address] & 0x04) > 0)
                items.Add(2, "LP 경보");
            if ((data[address] & 0x08) > 0)
                items.Add(3, "HP 경보");
            if ((data[address] & 0x10) > 0)
                items.Add(4, "물순환 경보");
            if ((data[address] & 0x20) > 0)
                items.Add(5, "브라인펌프 경보");
            if ((data[address] & 0x40) > 0)
                items.Add(6, "순환펌프 경보");
            if ((data[address] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_low_temper"));

            // 알람 상태
            address = 97;
            if ((data[address] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[address] & 0x04) > 0)
                items.Add(10, "실내온/습도센서경보");
            if ((data[address] & 0x08) > 0)
                items.Add(11, "브라인센서경보");
            if ((data[address] & 0x10) > 0)
                items.Add(12, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(13, "실내습도센서경보");
            if ((data[address] & 0x40) > 0)
                items.Add(14, "품온온도센서경보");
            if ((data[address] & 0x80) > 0)
                items.Add(15, "토출온도센서경보");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[96] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[97] > 0 || data[98] > 0)
                return true;
            return false;
        }
    }
}
