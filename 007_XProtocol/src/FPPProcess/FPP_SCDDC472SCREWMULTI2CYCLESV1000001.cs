/*
 * Refreshes a floor plan panel from one controller packet. UpdateFPP rejects missing or empty
 * input, fetches the controller's protocol description once, and runs the status step followed by
 * the trend, system and output steps. The trend override gates six consecutive trend addresses,
 * 220 through 225, each on its own flag word, 302 through 307. Each of these items is shown only
 * while its flag's low byte is nonzero. All other trend items are decoded, scaled by Multiply and
 * written with one decimal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC472SCREWMULTI2CYCLESV1000001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC472SCREWMULTI2CYCLESV1000001 mInstance = null;
        /// <summary>
        /// The instance is built on the first read, and every later read returns that same object.
        /// </summary>
        public static FPP_SCDDC472SCREWMULTI2CYCLESV1000001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC472SCREWMULTI2CYCLESV1000001();
                return mInstance;
            }
        }
        /// <summary>
        /// Protected, so code outside the class hierarchy must go through Instance.
        /// </summary>
        protected FPP_SCDDC472SCREWMULTI2CYCLESV1000001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null or empty input returns before the panel is touched.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // One lookup per packet, shared by the three tso-driven steps that follow.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        /// <summary>
        /// Walks tso.TrendList in order, and an empty list leaves the panel's trend values as they
        /// were.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // The item's own word is located first, because the gated cases later overwrite
                // offset with the flag's position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                // High byte first in the packet, so the pair is swapped for BitConverter.ToInt16
                // on a little-endian machine. For example, 0x00, 0xFA decode to 250, shown as 25.0
                // with a Multiply of 0.1.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                // Each gated address pairs with the flag address 82 above it, from 220 with 302 up
                // to 225 with 307.
                switch (trend.Address)
                {
                    case 220:
                        offset = CalAddress.mGetConverterAddressPos(302);
                        // Only the low byte of the flag word is tested, and any nonzero value
                        // there enables the item.
                        if (packet[offset + 1] == 0)
                        {
                            // UpdateValue is skipped for a disabled item, so its previous text
                            // stays on the panel.
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 221:
                        offset = CalAddress.mGetConverterAddressPos(303);
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 222:
                        offset = CalAddress.mGetConverterAddressPos(304);
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 223:
                        offset = CalAddress.mGetConverterAddressPos(305);
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 224:
                        offset = CalAddress.mGetConverterAddressPos(306);
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 225:
                        offset = CalAddress.mGetConverterAddressPos(307);
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
					// Ungated items are always written, and their enable state is not changed.
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }
    }
}
