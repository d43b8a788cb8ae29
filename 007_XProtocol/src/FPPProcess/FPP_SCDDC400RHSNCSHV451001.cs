/*
 * Refreshes a floor plan panel from a controller packet by running the status step and then the
 * trend, system and output steps, which share one protocol lookup. Its trend override gates two
 * addresses, 259 and 260, on flag words at 225 and 238. Every other trend item is decoded as a
 * signed high-byte-first word, scaled by Multiply and written with one decimal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC400RHSNCSHV451001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400RHSNCSHV451001 mInstance = null;
        public static FPP_SCDDC400RHSNCSHV451001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC400RHSNCSHV451001();
                return mInstance;
            }
        }
        protected FPP_SCDDC400RHSNCSHV451001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null or empty input ends the call with no panel update.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // One lookup per packet, shared by the trend, system and output steps.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // The item's own word is decoded first, and the gated cases then reuse offset for
                // the flag's position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                // The bytes are swapped because the packet stores the high byte first. For
                // example, 0x00, 0x64 decode to 100, which a Multiply of 0.1 shows as 10.0.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                switch (trend.Address)
                {
                    case 259:
                        offset = CalAddress.mGetConverterAddressPos(225);
                        // Tests the low byte of the flag word at 225. A zero there disables the
                        // item and leaves its old text in place.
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
                    case 260:
                        offset = CalAddress.mGetConverterAddressPos(238);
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
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }
    }
}
