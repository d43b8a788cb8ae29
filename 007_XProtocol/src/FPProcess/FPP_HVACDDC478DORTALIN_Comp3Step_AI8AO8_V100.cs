/*
 * Refreshes a FloorPlanPanel from one controller packet. UpdateFPP checks for null or empty input,
 * looks up the ProtocolTSO by the controller's ProtocolKey, and runs the status, trend, system and
 * output steps in that order. The trend override reads the words at 357 and 358 once per call. It
 * uses them to enable or disable the pairs 213/214 and 230/231, and shows every other item scaled
 * with one decimal. The output override first names output 14 from the word at 341. It then sets
 * each configured output's on/off state from one bit of that output's word.
 */
using System;
using System.Linq;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 : BaseFPPProcess
    {
        static protected FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 mInstance = null;
        static public FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100();
                return mInstance;
            }
        }

        protected FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100()
        { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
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


        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] b = new byte[2];
            Int16 number;

            // A gate counts as on only when its word is positive as a signed 16-bit value. Zero
            // and any negative reading both disable the gated pair.
            bool comp1step = Util.CalAddress.mGetConverterAddrToInt16(packet, 357) > 0;
            bool comp2step = Util.CalAddress.mGetConverterAddrToInt16(packet, 358) > 0;


            foreach (ProtocolTrendItem t in tso.TrendList)
            {
                number = Util.CalAddress.mGetConverterAddrToInt16(packet, t.Address);

                switch (t.Address)
                {
                    // 대기 설정 온도
                    // 냉방 설정 온도
                    case 213:
                    case 214:
                        // When the gate is off, the value is only disabled, and the text it shows
                        // stays at whatever was last written.
                        if (comp1step == true)
                        {
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            panel.SetValueEnable(t.Address, true);
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    case 230:
                    case 231:
                        if (comp2step == true)
                        {
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            panel.SetValueEnable(t.Address, true);
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;



                    default:
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso) {
            int pos = 0;
            bool isOn = false;

            //이 부분 작업을 위해서 061(341) 번지 읽기
            // 0-wl
            // 1-dehumi
            // 2-damper
            string addmode = string.Empty;
            // The word at 341 selects the label for output index 14. Values 0, 1 and 2 map to
            // resource strings through Res2Str, and any other value shows the literal "unknown".
            // The name is set once per call, before any output state is set.
            Int16 number = Util.CalAddress.mGetConverterAddrToInt16(packet, 341);
            switch (number)
            {
                case 0:
                    addmode = Res2Str("wl");
                    break;
                case 1:
                    addmode = Res2Str("dehumi");
                    break;
                case 2:
                    addmode = Res2Str("damper");
                    break;
                default:
                    addmode = "unknown";
                    break;
            }
            panel.SetOutputName(14, addmode); // additional 

            foreach (ProtocolOutputItem t in tso.OutputList) {
                // Each output reads the word at its own address. Bit values above 0x80 are matched
                // against packet[pos], the high byte; the rest, including 0x80 itself, against
                // packet[pos + 1].
                pos = Util.CalAddress.mGetConverterAddressPos((int)t.Address);
                // A mask above 0x80 is shifted down into byte range: for example, Bit 0x0200
                // becomes 0x02 and is tested against packet[pos]. A mask such as 0x04 is tested
                // unchanged against packet[pos + 1].
                if (t.Bit > 0x80)
                    isOn = (packet[pos] & (t.Bit >> 8)) > 0;
                else
                    isOn = (packet[pos + 1] & t.Bit) > 0;
                
                panel.SetOutputState(t.Index, isOn);
            }
        }
    }
}
