/*
 * Refreshes a floor plan panel from a controller packet. The status step runs first, then the
 * trend, system and output steps, which share one protocol lookup. Its trend override shows
 * addresses 213, 214 and 215 only when their own bit is set in the low byte of a single flag word
 * at 257, so one flag byte gates all three. Every other trend item is decoded, scaled by Multiply
 * and written with one decimal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC470REPEATER4CYCLEV100001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC470REPEATER4CYCLEV100001 mInstance = null;
        public static FPP_SCDDC470REPEATER4CYCLEV100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470REPEATER4CYCLEV100001();
                return mInstance;
            }
        }
        protected FPP_SCDDC470REPEATER4CYCLEV100001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input ends the call without touching the panel.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        /// <summary>
        /// Each gated case recomputes the flag offset, but all three point at the same word, 257.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;
            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // The item's own word is read before offset is pointed at the flag word.
                offset = Util.CalAddress.mGetConverterAddressPos(trend.Address);
                // The packet stores the high byte first, so the bytes are swapped for
                // BitConverter. For example, 0x01, 0xF4 become 500, which shows as 50.0 with a
                // Multiply of 0.1.
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);
                switch (trend.Address)
                {
                    // Bit 0x01 gates 213, 0x02 gates 214 and 0x04 gates 215. A low byte of 0x05
                    // therefore enables 213 and 215 and disables 214, whose old text then stays on
                    // the panel.
                    case 213:
                        offset = CalAddress.mGetConverterAddressPos(257);
                        if ((packet[offset + 1] & 0x01) == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 214:
                        offset = CalAddress.mGetConverterAddressPos(257);
                        if ((packet[offset + 1] & 0x02) == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 215:
                        offset = CalAddress.mGetConverterAddressPos(257);
                        if ((packet[offset + 1] & 0x04) == 0)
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
