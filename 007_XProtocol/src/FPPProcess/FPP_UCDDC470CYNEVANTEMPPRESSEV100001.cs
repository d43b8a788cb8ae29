/*
 * Fills a floor-plan panel for a controller with up to six room temperature sensors. UpdateFPP
 * checks its inputs, fetches the protocol entry, and runs the status, trend, system and output
 * passes, overriding only the trend pass. For each trend item, the signed value comes from the
 * converter helper. Addresses 213 to 218 are shown only when their bit in register 294 is set, and
 * all other addresses are written directly. Values print to one decimal after multiplying by the
 * item's multiplier.
 */
using System;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCDDC470CYNEVANTEMPPRESSEV100001 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        /// <summary>
        /// The constructor is protected, so outside code obtains the object only through Instance.
        /// </summary>
        protected FPP_UCDDC470CYNEVANTEMPPRESSEV100001() { }
        protected static FPP_UCDDC470CYNEVANTEMPPRESSEV100001 mInstance = null;
        public static FPP_UCDDC470CYNEVANTEMPPRESSEV100001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC470CYNEVANTEMPPRESSEV100001();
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
                // Read once per item before the switch. The gated cases use it only when their bit
                // is set.
                short nAddrValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                // Rooms 1 to 6 (addresses 213–218) map to bits 0x0001 through 0x0020 of register
                // 294, read unsigned. Example: 294 = 0x0009 shows rooms 1 and 4 and disables rooms
                // 2, 3, 5 and 6.
                switch (item.Address)
                {
                    case 213://Room1 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        // When the bit is clear the value is disabled and its old text stays. When
                        // it is set, the value is enabled first and then rewritten.
                        if ((nPacketValue & 0x0001) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 214://Room2 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        if ((nPacketValue & 0x0002) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 215://Room3 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        if ((nPacketValue & 0x0004) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 216://Room4 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        if ((nPacketValue & 0x0008) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 217://Room5 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        if ((nPacketValue & 0x0010) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    case 218://Room6 Temp.
                        nPacketValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 294);

                        if ((nPacketValue & 0x0020) == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    // Addresses with no sensor-enable bit always get their value written, and
                    // their enable state is left alone.
                    default:
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        break;
                }
            }
        }
        #endregion --- Normal ---
    }
}
