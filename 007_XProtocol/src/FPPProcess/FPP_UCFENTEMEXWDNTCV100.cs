/*
 * Fills a floor-plan panel for a controller whose outdoor temperature reading is optional.
 * UpdateFPP validates its input and runs the status, trend, system and output passes, overriding
 * only the trend pass. The trend pass reads each register as two bytes, high byte first, scales it
 * by the item's multiplier and prints one decimal. Address 210 depends on the low byte of register
 * 263.
 */
using System;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCFENTEMEXWDNTCV100 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        protected FPP_UCFENTEMEXWDNTCV100() { }
        protected static FPP_UCFENTEMEXWDNTCV100 mInstance = null;
        /// <summary>
        /// Created on the first access and kept; the constructor is protected.
        /// </summary>
        public static FPP_UCFENTEMEXWDNTCV100 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCFENTEMEXWDNTCV100();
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
            short nAddrValue;
            int nPacketPos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                #region Normal
                // The byte at offset+1 goes into the low slot and the byte at the offset into the
                // high slot. Example: 0x00, 0xFA decode to 250, which shows as "25.0" with a
                // multiplier of 0.1.
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                bValue[0] = packet[nPacketPos + 1];
                bValue[1] = packet[nPacketPos];
                nAddrValue = BitConverter.ToInt16(bValue, 0);

                switch(item.Address)
                {
                    // The outdoor temperature is shown only when the low byte of register 263 is
                    // nonzero. Otherwise it is disabled with its old text left in place.
                    case 210://Outdoor Temp,Reference Only
                        nPacketPos = CalAddress.mGetConverterAddressPos(263);
                        if(packet[nPacketPos + 1] == 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        }
                        break;
                    // All other addresses are written directly, and their enable state is not
                    // touched.
                    default:
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        break;
                }
                #endregion Normal

                
            }
        }
        #endregion --- Normal ---
    }
}
