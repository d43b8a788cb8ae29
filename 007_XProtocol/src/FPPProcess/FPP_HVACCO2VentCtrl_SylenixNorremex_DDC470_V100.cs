/*
 * Converts controller packets into floor-plan panel values for one controller type through the
 * shared status, trend, system and output sequence. In the trend step, addresses 246, 220, 221 and
 * 222 are shown as whole numbers without the item's Multiply, and every other address is scaled
 * and shown with one decimal. Addresses 220, 221 and 222 are also gated by the second byte of the
 * words at 357, 358 and 359 respectively.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 : BaseFPPProcess
    {
        protected FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100() { }

        /// <summary>
        /// Single shared instance, created on first access.
        /// </summary>
        public static FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet leaves every panel value as it was.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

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
                // Read once per item through the CalAddress helper and used by every branch below.
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    case 246: //집진 차압 절대값 USINT
                        // No scaling or decimals: a reading of 1234 shows as "1234" whatever
                        // Multiply the item carries.
                        panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        break;
                    case 220: //외기+환기히터 가동시간 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(357);
                        // Zero disables 220 and leaves it without a new reading. Any other value
                        // enables it and shows the unscaled reading.
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    case 221: //실내배기 가동시간 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(358);
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    case 222: //실외기 가동시간 DINT
                        // Third gated address, checked against word 359 with the same rule.
                        addrPos = Util.CalAddress.mGetConverterAddressPos(359);
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    default:
                        // Example: a reading of 215 with a Multiply of 0.1 shows as "21.5".
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_HVACCO2VentCtrl_SylenixNorremex_DDC470_V100 mInstance = null;
    }
}
