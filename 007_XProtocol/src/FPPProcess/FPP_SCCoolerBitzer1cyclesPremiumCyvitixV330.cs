/*
 * Drives a floor-plan panel for one screw-cooler controller. UpdateFPP checks its inputs, finds
 * the ProtocolTSO by ProtocolKey, and runs the status, trend, system and output steps in order.
 * The output override sets each output's on/off state from a bit in the packet, and relabels
 * output 15 according to word 400. The trend override reads each trend word with a manual byte
 * swap and gates seven addresses on flag words 312 to 318.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using XProtocol.FPContainer;

    /// <summary>
    /// 싱크로 1Cycle Screw Cooler(Bitzer)_Premium_60098_20180320_V3.30
    /// </summary>
    class FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330 : BaseFPPProcess
    {
        /// <summary>
        /// Shared instance, created on the first get and returned on every later get.
        /// </summary>
        public static FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330();

                return mInstance;
            }
        }

        /// <summary>
        /// Backing field for Instance; it is null until the first get.
        /// </summary>
        protected static FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330 mInstance = null;

        protected FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            var tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        /// <summary>
        /// Sets output states from packet bits and names output 15 after the mode held in word 400.
        /// </summary>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var tmpAddressPos = 0;
            var sw = false;

            // Word 400 is read once before the loop; it only affects output 15.
            var tmp = Util.CalAddress.mGetConverterAddrToInt16(packet, 400);

            foreach (ProtocolOutputItem output in tso.OutputList)
            {
                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(output.Address);
                // Masks above 0x80 are shifted down 8 and tested against the word's first byte, so
                // Bit 0x0100 tests 0x01 in packet[pos]. Smaller masks, and 0x80 itself, test the
                // second byte.
                if (output.Bit > 0x80)
                    sw = (packet[tmpAddressPos] & (output.Bit >> 8)) > 0;
                else
                    sw = (packet[tmpAddressPos + 1] & output.Bit) > 0;

                // The state is set for every output before the naming check, so outputs other than
                // 15 keep their configured names.
                panel.SetOutputState(output.Index, sw);

                // Output 15 gets the Res2Str text for defrosting when the word is 0 and for heater
                // when it is 1. Any other value gives the fixed text unknown, which does not go
                // through Res2Str.
                if (output.Index == 15)
                {
                    switch (tmp)
                    {
                        case 0: panel.SetOutputName(output.Index, Res2Str("defrosting")); break;
                        case 1: panel.SetOutputName(output.Index, Res2Str("heater")); break;
                        default: panel.SetOutputName(output.Index, "unknown"); break;
                    }
                }
            }
        }
        /// <summary>
        /// Trend values are read as big-endian 16-bit words and scaled by Multiply. Addresses 217,
        /// 218 and 222 to 226 each show only while their flag word is nonzero.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var converterBytes = new byte[2];
            short tmpValue;
            int tmpAddressPos = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Little Endian -> Big Endian 변환
                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(trend.Address);
                // After the swap, packet[pos] is the high byte of the Int16 on a little-endian
                // host; bytes 0x00 0xD7 read as 215.
                converterBytes[0] = packet[tmpAddressPos + 1];
                converterBytes[1] = packet[tmpAddressPos];
                tmpValue = BitConverter.ToInt16(converterBytes, 0);

                switch (trend.Address)
                {
                    // 217 is gated by the second byte of word 312. When that byte is zero, the
                    // entry is greyed out and UpdateValue is skipped, so the previous text stays.
                    case 217:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(312);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 218 pairs with word 313 in the same way.
                    case 218:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(313);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 222 pairs with word 314; addresses 219 to 221 have no flag and use the
                    // default branch.
                    case 222:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(314);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 223 to 225 continue the pairing with words 315, 316 and 317.
                    case 223:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(315);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    case 224:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(316);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    case 225:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(317);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 226 is gated by word 318.
                    case 226:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(318);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            // The MP label is applied only when the entry is enabled, and it is
                            // never reset, so it stays after a later disable.
                            panel.SetValueName(226, "MP");
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // Any address without a flag word is scaled by Multiply and shown with one
                    // decimal.
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }
        }

    }
}
