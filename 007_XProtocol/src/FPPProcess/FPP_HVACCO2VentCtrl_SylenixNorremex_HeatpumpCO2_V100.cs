/*
 * Converts controller packets into floor-plan panel values for one controller type, running the
 * shared status, trend, system and output steps in order. In the trend step, address 229 and the
 * gated addresses 214, 215 and 216 are shown as unscaled whole numbers, and all other addresses
 * are scaled by the item's Multiply and shown with one decimal. Addresses 214, 215 and 216 are
 * disabled while the second byte of the words at 303, 304 and 305 respectively is zero.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 : BaseFPPProcess
    {
        protected FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100() { }

        /// <summary>
        /// Shared instance created on first access.
        /// </summary>
        public static FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null arguments or an empty packet end the update before any panel change.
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
                // One signed reading per item, taken through the CalAddress helper before the
                // switch.
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    case 229: // 집진 차압 절대값 USINT
                        // Shown as the plain integer with no Multiply, so a reading of 480 shows
                        // as "480".
                        panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        break;
                    case 214: //외기+환기히터 가동시간 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(303);
                        // A zero flag byte disables 214 and writes nothing; otherwise the value is
                        // enabled and then shown unscaled.
                        if (packet[addrPos + 1] == 0)
                            panel.SetValueEnable(item.Address, false);
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    case 215: //실내배기 가동시간 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(304);
                        if (packet[addrPos + 1] == 0)
                            panel.SetValueEnable(item.Address, false);
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    case 216: //실외기 가동시간 DINT
                        addrPos = Util.CalAddress.mGetConverterAddressPos(305);
                        if (packet[addrPos + 1] == 0)
                            panel.SetValueEnable(item.Address, false);
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0}", (value)));
                        }
                        break;
                    default:
                        // Other addresses use the item's Multiply: 215 with 0.1 shows as "21.5".
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 mInstance = null;
    }
}
