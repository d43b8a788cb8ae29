/*
 * Shows a sensor controller's trend values with a unit and scale that depend on unit-selection
 * registers in the same packet. On each trend pass, UnitUpdate reads register 236 to choose the
 * radon unit and multiplier, and register 237 for formaldehyde, and stores them in instance
 * fields. The trend loop then labels and scales addresses 225 and 226 from those fields. It takes
 * the number of decimals from the multiplier's text. Because the instance is a lazily created
 * singleton, the unit fields carry over from one packet to the next.
 */
using System;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_STRF01V100001 : XProtocol.FPPProcess.BaseFPPProcess
    {

        /// <summary>
        /// Written by UnitUpdate and read by UpdateFPP_Trend. They hold the most recently decoded
        /// selection.
        /// </summary>
        string RadonUnit;
        double RadonMultiply = 0;
        string FormaldehydeUnit;
        double FormaldehydeMultiply = 0;

        # region Singleton
        protected FPP_STRF01V100001() { }
        protected static FPP_STRF01V100001 mInstance = null;
        public static FPP_STRF01V100001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_STRF01V100001();
                return mInstance;
            }
        }
        # endregion Singleton

        /// <summary>
        /// Returns false if reading either register throws, for example on a packet too short for
        /// the address. Any field set before the throw keeps its new value; the others keep their
        /// earlier values.
        /// </summary>
        bool UnitUpdate(byte[] data)
        {
            try
            {
                int nValue = 0;

                // A 0 in register 236 selects pCi/L at 0.1 per count; any other value selects
                // Bq/㎥, unscaled.
                nValue = CalAddress.mGetConverterAddrToInt16(data, 236);
                if (nValue == 0x00)
                {
                    RadonUnit = "pCi/L";
                    RadonMultiply = 0.1;
                }
                else
                {
                    RadonUnit = "Bq/㎥";
                    RadonMultiply = 1;
                }


                // In register 237, 0 gives ㎍/㎥ at 0.1 per count, 1 gives ㎎/㎥ at 0.0001, and any
                // other value gives ppb, unscaled.
                nValue = CalAddress.mGetConverterAddrToInt16(data, 237);
                    if (nValue == 0x00)
                    {
                        FormaldehydeUnit = "㎍/㎥";
                        FormaldehydeMultiply = 0.1;
                    }
                    else if (nValue == 0x01)
                    {
                        FormaldehydeUnit = "㎎/㎥";
                        FormaldehydeMultiply = 0.0001;
                    }
                    else
                    {
                        FormaldehydeUnit = "ppb";
                        FormaldehydeMultiply = 1;
                    }

                return true;

            }
            catch(Exception)
            {
               
                return false;
            }
        }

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

            double nMultiply = 0;
            string sUnitString = "";

            // Called before the loop so the unit fields match this packet. Its result is not
            // checked.
            UnitUpdate(packet);

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                if (item.Address == 225)
                {
                    nMultiply = RadonMultiply;
                    sUnitString = RadonUnit;
                }
                else if (item.Address == 226)
                {
                    nMultiply = FormaldehydeMultiply;
                    sUnitString = FormaldehydeUnit;
                }

                // The unit label is set for every item, using whichever unit the branch above last
                // chose.
                panel.SetupValueUnit(item.Address, sUnitString);


                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                bValue[0] = packet[nPacketPos + 1];
                bValue[1] = packet[nPacketPos];
                nAddrValue = BitConverter.ToInt16(bValue, 0);

                // Decimal places follow the multiplier's text. "0.1" has the dot at index 1 in a
                // length of 3, giving F1; "0.0001" gives F4. "1" has no dot, so the product prints
                // with default formatting.
                string tmp = nMultiply.ToString();
                int count = tmp.IndexOf(".");

                if(count < 0) panel.UpdateValue(item.Address, string.Format("{0}", nAddrValue * nMultiply));
                else panel.UpdateValue(item.Address, String.Format("{0:F" + (tmp.Length-  count-1) + "}", nAddrValue * nMultiply));

            }


        }
        #endregion --- Normal ---
    }
}
