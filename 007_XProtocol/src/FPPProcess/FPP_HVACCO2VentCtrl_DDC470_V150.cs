/*
 * Maps controller packets to floor-plan panel values for one controller type through the shared
 * status, trend, system and output steps. Trend words are read with the CalAddress helper and
 * shown scaled by the item's Multiply with one decimal. Address 223 is gated by the word at 360,
 * and the pairs 229 and 230, 231 and 232, and 233 and 234 are gated by the words at 361, 362 and
 * 363. A zero flag byte disables the gated value and a nonzero one shows it.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_HVACCO2VentCtrl_DDC470_V150 : BaseFPPProcess
    {
        protected FPP_HVACCO2VentCtrl_DDC470_V150() { }

        /// <summary>
        /// The shared instance is created on the first access and reused afterwards.
        /// </summary>
        public static FPP_HVACCO2VentCtrl_DDC470_V150 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_HVACCO2VentCtrl_DDC470_V150();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Nothing is updated for a null argument or an empty packet.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

            // The description looked up by ProtocolKey provides the trend list for the trend step.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            #region Update FPP
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
            #endregion
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, Byte[] packet, ProtocolTSO tso)
        {
            byte[] bytePacket = new byte[2];
            Int16 value;
            int addrPos = 0;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Converted once per item before the switch, so every branch works from the same
                // signed reading.
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    case 223: //집진기 차압 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(360);
                        // The second byte of word 360 gates 223. Zero disables it and writes no
                        // reading; nonzero enables it and then shows the scaled value.
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 229: //외기+환기히터 가동시간 DINT
                    case 230:
                        // Both addresses of this pair test the same flag byte on separate
                        // iterations, so they are enabled or disabled together while each shows
                        // its own word.
                        addrPos = Util.CalAddress.mGetConverterAddressPos(361);
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 231: //실내배기 가동시간 DINT
                    case 232:
                        addrPos = Util.CalAddress.mGetConverterAddressPos(362);
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 233: //실내배기 가동시간 DINT
                    case 234:
                        // Last pair, gated by word 363 in the same way.
                        addrPos = Util.CalAddress.mGetConverterAddressPos(363);
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        // Addresses without a case are shown scaled with one decimal and their
                        // enable state is not touched.
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_HVACCO2VentCtrl_DDC470_V150 mInstance = null;
    }
}
