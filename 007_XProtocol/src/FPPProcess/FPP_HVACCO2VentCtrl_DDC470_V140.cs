/*
 * Maps a controller packet to floor-plan panel values for one controller type through the shared
 * status, trend, system and output steps. The trend step reads words through the CalAddress
 * converter helpers rather than by hand. Most values are shown scaled by the item's Multiply with
 * one decimal, and address 222 is shown as an unsigned whole number. Three pairs of addresses are
 * tied to flag words: 230 and 231 to 357, 232 and 233 to 358, and 234 and 235 to 359.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_HVACCO2VentCtrl_DDC470_V140 : BaseFPPProcess
    {
        protected FPP_HVACCO2VentCtrl_DDC470_V140() { }

        /// <summary>
        /// Single shared instance, built on first use.
        /// </summary>
        public static FPP_HVACCO2VentCtrl_DDC470_V140 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_HVACCO2VentCtrl_DDC470_V140();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet returns before any panel update.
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
            ushort unsignedValue;
            int addrPos = 0;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Read as signed 16 bits for every item; the case for 222 reads its word again as
                // unsigned and ignores this value.
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    case 222: // 집진 차압 절대값 USINT
                        // Reading unsigned gives 0 to 65535, so a word above 32767 shows as a
                        // large positive number rather than a negative one; no Multiply or
                        // decimals are applied.
                        unsignedValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 222);
                        panel.UpdateValue(item.Address, string.Format("{0}", unsignedValue));
                        break;
                    case 230: //외기+환기히터 가동시간 DINT
                    case 231:
                        addrPos = Util.CalAddress.mGetConverterAddressPos(357);
                        // A zero second byte of flag word 357 disables the value without a new
                        // reading. 230 and 231 each pass through here on their own iteration, so
                        // they switch together while each shows its own scaled word.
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
                    case 232: //실내배기 가동시간 DINT
                    case 233:
                        addrPos = Util.CalAddress.mGetConverterAddressPos(358);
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
                    case 234: //실내배기 가동시간 DINT
                    case 235:
                        // Same flag rule for the last pair, keyed on word 359.
                        addrPos = Util.CalAddress.mGetConverterAddressPos(359);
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
                        // Any other address is shown scaled with one decimal and keeps its enable
                        // state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_HVACCO2VentCtrl_DDC470_V140 mInstance = null;
    }
}
