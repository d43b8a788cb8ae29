/*
 * Refreshes a floor plan panel from one controller packet. UpdateFPP rejects missing or empty
 * input, fetches the controller's protocol description once, and runs the status step followed by
 * the trend, system and output steps. The trend override gates seven consecutive trend addresses,
 * 220 through 226, each on its own flag word, 323 through 329, in the same packet. An item is
 * shown only while its flag's low byte is nonzero. All other trend items are decoded, scaled by
 * Multiply and written with one decimal on every packet.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC470Stepless_TH_V222 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC470Stepless_TH_V222 mInstance = null;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards.
        /// </summary>
        public static FPP_SCDDC470Stepless_TH_V222 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470Stepless_TH_V222();
                return mInstance;
            }
        }
        /// <summary>
        /// Protected, so outside code goes through Instance rather than constructing its own.
        /// </summary>
        protected FPP_SCDDC470Stepless_TH_V222() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null or empty argument returns before the panel is touched.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // One lookup per packet; the trend, system and output steps all read this same tso.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        /// <summary>
        /// Walks tso.TrendList in order, and an empty list leaves every trend value on the panel as
        /// it was.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;



            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // This is the position of the item's own word. It is read before the switch
                // because the gated cases overwrite offset with the flag's position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                // The high byte comes first in the packet, so the pair is swapped for
                // BitConverter.ToInt16 on a little-endian machine. For example, 0x00, 0xC8 decode
                // to 200, or 20.0 with a Multiply of 0.1, and 0xFF, 0x9C decode to -100.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                // Each gated address pairs with the flag address 103 above it, from 220 with 323
                // up to 226 with 329.
                switch (trend.Address)
                {
                    case 220:
                        offset = CalAddress.mGetConverterAddressPos(323);
                        // Only the flag word's low byte is tested, so its high byte never changes
                        // the outcome.
                        if (packet[offset + 1] == 0)
                        {
                            // There is no UpdateValue call when the item is disabled, so it keeps
                            // its last shown text.
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            // The item is enabled again on every packet whose flag is set.
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 221:
                        offset = CalAddress.mGetConverterAddressPos(324);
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
                        offset = CalAddress.mGetConverterAddressPos(325);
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
                        offset = CalAddress.mGetConverterAddressPos(326);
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
                        offset = CalAddress.mGetConverterAddressPos(327);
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
                        offset = CalAddress.mGetConverterAddressPos(328);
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
                    case 226:
                        offset = CalAddress.mGetConverterAddressPos(329);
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
					// Ungated items are always written, and their enable state is left alone.
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }

    }
}
