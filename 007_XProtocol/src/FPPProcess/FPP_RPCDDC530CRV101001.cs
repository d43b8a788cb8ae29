/*
 * Writes one panel controller's packet onto a floor-plan panel. UpdateFPP checks its inputs, finds
 * the ProtocolTSO by ProtocolKey, and runs the status, trend, system and output steps in order.
 * The trend override reads each trend word with a manual byte swap. Addresses 209 to 213 are gated
 * by single bits in the second byte of word 304. For 211 to 213, word 311 also chooses between
 * mmAq and Pa, each with its own fixed scale that replaces the configured Multiply.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using XProtocol.FPContainer;

    /// <summary>
    /// 판넬(DDC530C) RV1.01.001
    /// </summary>
    class FPP_RPCDDC530CRV101001 : BaseFPPProcess
    {
        /// <summary>
        /// Shared instance, created on the first get and returned unchanged afterwards.
        /// </summary>
        public static FPP_RPCDDC530CRV101001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_RPCDDC530CRV101001();

                return mInstance;
            }
        }

        /// <summary>
        /// Backing field for Instance; it is null until the first get.
        /// </summary>
        protected static FPP_RPCDDC530CRV101001 mInstance = null;

        protected FPP_RPCDDC530CRV101001() { }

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
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var converterBytes = new byte[2];
            short tmpValue;
            int tmpAddressPos = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Little Endian -> Big Endian 변환
                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(trend.Address);
                // Swapping the bytes makes the packet's first byte the high byte of the 16-bit
                // value on a little-endian host.
                converterBytes[0] = packet[tmpAddressPos + 1];
                converterBytes[1] = packet[tmpAddressPos];
                tmpValue = BitConverter.ToInt16(converterBytes, 0);

                switch (trend.Address)
                {
                    // 209 and 210 are shown only while bit 0x10 of word 304's second byte is set.
                    // That byte serves as a bit mask, with a different bit checked for each of
                    // 211, 212 and 213 below.
                    case 209:
                    case 210:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(304);
                        if ((packet[tmpAddressPos + 1] & 0x10) == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    case 211:
                        // tmpValue was read before this point, so reusing tmpAddressPos for the
                        // flag words does not change the value shown.
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(304);
                        if ((packet[tmpAddressPos + 1] & 0x1) == 0)
                        {
                            // 비정상
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            // Both unit branches enable the entry before writing, so an entry
                            // greyed out while its bit was clear shows again as soon as the bit is
                            // set.
                            var unit = string.Empty;
                            var multiply = 0.0;
                            tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(311);
                            // Word 311's second byte picks the unit. Zero gives mmAq at 0.01 with
                            // two decimals (raw 1234 gives "12.34"); anything else gives Pa at 0.1
                            // with one decimal ("123.4").
                            if( packet[tmpAddressPos + 1] == 0 )
                            {
                                unit = "mmAq";
                                multiply = 0.01;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F2}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                            else
                            {
                                unit = "Pa";
                                multiply = 0.1;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                        }
                        break;
                        


                    // 212 repeats the 211 logic but checks bit 0x02 of the same byte.
                    case 212:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(304);
                        if ((packet[tmpAddressPos + 1] & 0x2) == 0)
                        {
                            // 비정상
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            var unit = string.Empty;
                            var multiply = 0.0;
                            // The same word 311 drives the unit for 211, 212 and 213, so all three
                            // always show the same unit within one update.
                            tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(311);
                            if (packet[tmpAddressPos + 1] == 0)
                            {
                                unit = "mmAq";
                                multiply = 0.01;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F2}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                            else
                            {
                                unit = "Pa";
                                multiply = 0.1;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                        }
                        break;


                    // 213 repeats the 211 logic but checks bit 0x04.
                    case 213:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(304);
                        if ((packet[tmpAddressPos + 1] & 0x4) == 0)
                        {
                            // 비정상
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            var unit = string.Empty;
                            var multiply = 0.0;
                            tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(311);
                            if (packet[tmpAddressPos + 1] == 0)
                            {
                                unit = "mmAq";
                                multiply = 0.01;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F2}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                            else
                            {
                                unit = "Pa";
                                multiply = 0.1;
                                panel.SetValueEnable(trend.Address, true);
                                panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * multiply));
                                panel.SetupValueUnit(trend.Address, unit);
                            }
                        }
                        break;

                    // All other addresses use the configured Multiply with one decimal.
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }
        }

    }
}
