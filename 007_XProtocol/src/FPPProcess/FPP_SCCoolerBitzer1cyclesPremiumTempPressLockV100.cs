/*
 * Refreshes a floor plan panel from one controller packet. UpdateFPP drops missing or empty input,
 * looks up the controller's protocol description once, and hands it to the trend, system and
 * output steps after the status step. The trend step is overridden so that trend addresses 217,
 * 218 and 222 through 227 appear only while a paired flag word in the same packet is nonzero.
 * Every other trend address is written on each packet. Values are signed 16-bit words stored high
 * byte first, scaled by the item's Multiply and shown with one decimal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100 mInstance = null;
        /// <summary>
        /// Builds the single instance on the first read and returns that same object on every later
        /// read.
        /// </summary>
        public static FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100();
                return mInstance;
            }
        }
        /// <summary>
        /// Protected, so code outside the class hierarchy has to get the object through Instance.
        /// </summary>
        protected FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input returns quietly and leaves the panel as it was.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // Fetched once by the controller's ProtocolKey, so the three tso-driven steps below
            // all work from the same trend list.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        /// <summary>
        /// Walks tso.TrendList in order and decodes each item's word from the packet before
        /// deciding whether and how to show it; an empty list changes nothing.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;



            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // This is the position of the item's own word. It is read before the switch
                // because the gated cases reuse offset for the flag's position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                // Swaps the high-first packet bytes into the low-first order that
                // BitConverter.ToInt16 reads on a little-endian machine. For example, bytes 0x01,
                // 0x2C give 300, which shows as 30.0 with a Multiply of 0.1, and bytes 0xFF, 0x38
                // give -200.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                // Gated addresses and their flag addresses: 217 with 312, 218 with 313, and 222
                // through 227 with 314 through 319 in order.
                switch (trend.Address)
                {
                    case 217:
                        offset = CalAddress.mGetConverterAddressPos(312);                       	   
                        // Only the low byte of the flag word is tested, and any nonzero value
                        // there counts as enabled.
                        if (packet[offset + 1] == 0)
                        {
                            // A disabled item gets no UpdateValue call, so the panel keeps its
                            // previous text for it.
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            // The item is enabled again on every packet whose flag is set.
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 218:
                        offset = CalAddress.mGetConverterAddressPos(313);                       	   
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
                        offset = CalAddress.mGetConverterAddressPos(314);                       	   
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
                        offset = CalAddress.mGetConverterAddressPos(315);                       	   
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
                        offset = CalAddress.mGetConverterAddressPos(316);                       	   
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
                        offset = CalAddress.mGetConverterAddressPos(317);                       	   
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
                        offset = CalAddress.mGetConverterAddressPos(318);                       	   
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
                    case 227:
                        offset = CalAddress.mGetConverterAddressPos(319);                       	   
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
					// Ungated addresses are always written, and their enable state is left as it
					// is.
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }

    }
}
