/*
 * Refreshes a floor-plan panel from a raw controller packet, running the inherited status, system
 * and output steps around an overridden trend step. The trend step decodes each register as a
 * signed 16-bit value scaled by its Multiply. For a set of addresses, it enables and shows the
 * value only while a companion switch register has a nonzero low byte. Three pairs of addresses
 * each share one switch register, and address 241 has its own.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using FPContainer;
    using Util;

    class FPP_HVDDC470PreCoolingV120 : BaseFPPProcess
    {
        protected static FPP_HVDDC470PreCoolingV120 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns that same object afterwards.
        /// The protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_HVDDC470PreCoolingV120 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_HVDDC470PreCoolingV120();

                return mInstance;
            }
        }

        protected FPP_HVDDC470PreCoolingV120()
        {
        }

        /// <summary>
        /// Any null argument or an empty packet ends the update before the protocol table is looked
        /// up.
        /// </summary>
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

            // Status 업데이트
            UpdateFPP_Status(panel, controller, packet);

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

            // A line is written to the console each time the trend step runs.
            Console.WriteLine("UpdateFPP_Trend");

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                ConvertPos = CalAddress.mGetConverterAddressPos(item.Address);

                // Registers are stored high byte first. Swapping the two bytes lets
                // BitConverter.ToInt16 read them on a little-endian host. Bytes 0xFF, 0xEC read as
                // -20, which shows as "-2.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // 230 and 231 are enabled together while the low byte of register 353 is
                    // nonzero. When that byte is zero, both are disabled and UpdateValue is
                    // skipped, though their values were already decoded above.
                    case 230:
                    case 231:
                        ConvertPos = CalAddress.mGetConverterAddressPos(353);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }

                        break;
                    // 232 and 233 share register 354 in the same way.
                    case 232:
                    case 233:
                        ConvertPos = CalAddress.mGetConverterAddressPos(354);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }

                        break;
                    // 234 and 235 share register 355.
                    case 234:
                    case 235:
                        ConvertPos = CalAddress.mGetConverterAddressPos(355);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }

                        break;
                    // 241 alone is switched by register 349.
                    case 241:
                        ConvertPos = CalAddress.mGetConverterAddressPos(349);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }

                        break;
                    // Any other address is shown unconditionally, without changing its enabled
                    // state.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
