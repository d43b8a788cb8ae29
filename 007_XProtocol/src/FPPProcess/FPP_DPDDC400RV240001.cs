/*
 * Refreshes a floor-plan panel from a raw controller packet, calling LayoutUpdate before the
 * inherited status and system steps. The trend and output steps are overridden to attach names
 * from a string table stored on the controller under "DRPUMP". Trend addresses 225 to 234 and
 * output indexes 1 to 10 map in order to keys S1 to S10. The same name therefore labels a trend
 * value and the output with the matching position.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common;
    using FPContainer;
    using Util;

    class FPP_DPDDC400RV240001 : BaseFPPProcess
    {
        protected static FPP_DPDDC400RV240001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it afterwards. The protected
        /// constructor keeps other code from making more.
        /// </summary>
        public static FPP_DPDDC400RV240001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_DPDDC400RV240001();

                return mInstance;
            }
        }

        protected FPP_DPDDC400RV240001()
        {

        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // tso 추출
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Runs on each packet before any value is written, so whatever it changes on the panel
            // is in place before the status, trend, system and output steps use it.
            panel.LayoutUpdate();

            // Status 업데이트
            UpdateFPP_Status(panel, controller, packet);

            // 추이 정보
            UpdateFPP_Trend(panel, controller, packet, tso);

            // 시스템
            UpdateFPP_System(panel, controller, packet, tso);

            // OutPut
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] arrData = new byte[2];
            short int16;
            int ConvertPos = 0;
            // The "DRPUMP" entry is fetched once per call, before the loop, and must hold a
            // Dictionary<string, string>. Otherwise the cast throws, even when no item needs a
            // name. Each key from S1 to S10 used below must also be present, since the Dictionary
            // indexer throws KeyNotFoundException for a missing key.
            Dictionary<string, string> NameList = (Dictionary<string, string>)(controller.additional_List)["DRPUMP"];

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                ConvertPos = CalAddress.mGetConverterAddressPos(item.Address);

                // Registers are stored high byte first and are swapped for BitConverter on a
                // little-endian host. Bytes 0x00, 0x64 give 100, which shows as "10.0" with a
                // Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // Address 225 carries name S1, and each following address adds one, up to 234
                    // with S10. For example, address 230 takes S6.
                    case 225:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S1"]);
                        break;
                    case 226:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S2"]);
                        break;
                    case 227:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S3"]);
                        break;
                    case 228:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S4"]);
                        break;
                    case 229:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S5"]);
                        break;
                    case 230:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S6"]);
                        break;
                    case 231:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S7"]);
                        break;
                    case 232:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S8"]);
                        break;
                    case 233:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S9"]);
                        break;
                    case 234:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply), NameList["S10"]);
                        break;
                    // Other addresses are shown with no name argument.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }

        
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int ConvertPos = 0;
            bool bValue = false;
            // Fetched again here, independently of the trend step, with the same cast and key
            // requirements.
            Dictionary<string, string> NameList = (Dictionary<string, string>)(controller.additional_List)["DRPUMP"];

            // Output
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                ConvertPos = CalAddress.mGetConverterAddressPos((int)item.Address);

                // Masks above 0x80 test the high byte at ConvertPos after shifting right by 8, so
                // 0x0400 checks bit 2 of that byte. Smaller masks test the low byte at ConvertPos
                // + 1.
                if (item.Bit > 0x80)
                    bValue = (packet[ConvertPos] & (item.Bit >> 8)) > 0;
                else
                    bValue = (packet[ConvertPos + 1] & item.Bit) > 0;

                panel.SetOutputState(item.Index, bValue);

                // 충전명 갱신
                switch (item.Index)
                {
                    case 1: 
                        panel.SetOutputName(item.Index, NameList["S1"]);
                        break;
                    case 2:
                        panel.SetOutputName(item.Index, NameList["S2"]);
                        break;
                    case 3:
                        panel.SetOutputName(item.Index, NameList["S3"]);
                        break;
                    case 4:
                        panel.SetOutputName(item.Index, NameList["S4"]);
                        break;
                    case 5:
                        panel.SetOutputName(item.Index, NameList["S5"]);
                        break;
                    case 6:
                        panel.SetOutputName(item.Index, NameList["S6"]);
                        break;
                    case 7:
                        panel.SetOutputName(item.Index, NameList["S7"]);
                        break;
                    case 8:
                        panel.SetOutputName(item.Index, NameList["S8"]);
                        break;
                    case 9:
                        panel.SetOutputName(item.Index, NameList["S9"]);
                        break;
                    case 10:
                        panel.SetOutputName(item.Index, NameList["S10"]);
                        break;
                }
            }
        }
    }
}
