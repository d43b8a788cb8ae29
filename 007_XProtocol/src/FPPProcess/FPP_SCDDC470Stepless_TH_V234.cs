/*
 * Refreshes a floor plan panel from one controller packet. UpdateFPP rejects missing or empty
 * input, fetches the controller's protocol description once, and runs the status step followed by
 * the trend, system and output steps. The trend override gates seven trend addresses, 217, 218 and
 * 222 through 226, on flag words 323 through 329 taken in that order. Each of these items is shown
 * only while its flag's low byte is nonzero. All other trend items are decoded, scaled by Multiply
 * and written with one decimal on every packet.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC470Stepless_TH_V234 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC470Stepless_TH_V234 mInstance = null;
        /// <summary>
        /// Creates the instance on the first read and hands back that same object on every later
        /// read.
        /// </summary>
        public static FPP_SCDDC470Stepless_TH_V234 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470Stepless_TH_V234();
                return mInstance;
            }
        }
        /// <summary>
        /// Protected, so the object can only be reached through Instance from outside the class
        /// hierarchy.
        /// </summary>
        protected FPP_SCDDC470Stepless_TH_V234() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input returns early and leaves the panel unchanged.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // Looked up once per packet by ProtocolKey, so the trend, system and output steps
            // share one trend list.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        /// <summary>
        /// Visits every item in tso.TrendList in list order; if the list is empty, no trend value
        /// changes.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;



            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Position of the item's own word, taken before the switch because gated cases
                // point offset at their flag instead.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                // The packet holds the high byte first, so the two bytes are swapped into the
                // order BitConverter.ToInt16 reads on a little-endian machine. For example, 0x01,
                // 0x90 decode to 400, shown as 40.0 with a Multiply of 0.1.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                // Flag addresses run 323 to 329 in case order, so they are not a fixed distance
                // from the trend addresses: 217 pairs with 323 and 218 with 324, but 222 pairs
                // with 325.
                switch (trend.Address)
                {
                    case 217:
                        offset = CalAddress.mGetConverterAddressPos(323);
                        // Only the low byte of the flag word decides, and any nonzero value there
                        // enables the item.
                        if (packet[offset + 1] == 0)
                        {
                            // A disabled item is not written, so the panel keeps the text from its
                            // last enabled packet.
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            // The item is enabled before its value is written, on every packet
                            // with the flag set.
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 218:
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
					// Items outside the gated set are always written, and their enable state is
					// never changed here.
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }

    }
}
