/*
 * Shows a controller's trend values on a floor-plan panel, with some values hidden according to
 * configuration registers. UpdateFPP validates its input and runs the status, trend, system and
 * output passes, overriding only the trend pass. The trend pass reads each item's signed value
 * through the converter helper and prints it to one decimal. Registers 279 and 280 decide which of
 * the gated addresses are enabled.
 */
using System;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCDDC470DaldaRaV103 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        protected FPP_UCDDC470DaldaRaV103() { }
        protected static FPP_UCDDC470DaldaRaV103 mInstance = null;
        /// <summary>
        /// Created lazily on first access; the protected constructor leaves this as the only way
        /// in.
        /// </summary>
        public static FPP_UCDDC470DaldaRaV103 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC470DaldaRaV103();
                return mInstance;
            }
        }
        # endregion Singleton

        #region --- Normal ---
        public override void UpdateFPP(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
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

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bValue = new byte[2];
           
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                ushort nPacketValue;
                // Read for every item, including gated ones whose value ends up disabled.
                short nAddrValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    // Addresses 213 and 214 are enabled only while register 279 is zero, and
                    // address 220 only while it is nonzero. So the two reference values and the
                    // humidity value are never shown at the same time.
                    case 213://Reference Only
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 279);

                        if (nPacketValue > 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 214://Reference Only
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 279);

                        if (nPacketValue > 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    // Example: with 279 = 1, address 220 shows its scaled value while 213 and 214
                    // are disabled.
                    case 220://Humi Sensor
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 279);
                        if (nPacketValue == 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    // The woofer temperature is controlled by its own register, 280. A zero there
                    // disables it and leaves the old text.
                    case 221://Woofer Temp Sensor
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 280);

                        if (nPacketValue == 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    // Addresses that are not gated are always written, and their enable state is
                    // not changed.
                    default:
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        break;
                }
            }
        }
        #endregion --- Normal ---
    }
}
