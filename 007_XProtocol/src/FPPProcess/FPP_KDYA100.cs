/*
 * Refreshes a floor-plan panel from a raw packet whose values are read at fixed byte offsets, not
 * through converted register addresses. LayoutUpdate runs first, then the inherited status step,
 * this trend step, and the inherited system and output steps. The trend step handles four
 * addresses: the mean of each of two groups of three signed 16-bit currents, one scaled 16-bit
 * value, and one 32-bit accumulated value. Trend items with any other address are not updated.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using FPContainer;

    class FPP_KDYA100 : BaseFPPProcess
    {
        protected static FPP_KDYA100 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it on every later call. The
        /// protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_KDYA100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_KDYA100();

                return mInstance;
            }
        }

        protected FPP_KDYA100()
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

            // An empty packet returns here. Any shorter packet must still reach byte 26 when
            // address 10 is configured, or the indexing below throws.
            if (packet.Length <= 0)
                return;

            // tso 추출
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            panel.LayoutUpdate();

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
            // Sized for four bytes so case 10 can build a 32-bit value. The 16-bit cases fill only
            // the first two bytes, and ToInt16 reads no further.
            byte[] arrData = new byte[4];
            short int16;
            double dAmp1, dAmp2, dAmp3;
            int  int32;
            

            // 로우 값을 변환하여 설정 데이타에 업데이트 한다.
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // 변환 된 형태로 출력함.
                switch (item.Address)
                {
                    // Bytes 3 to 8 hold three big-endian values, each swapped and scaled by 0.1.
                    // Their mean is shown with default formatting rather than one decimal place.
                    // Raw 100, 110 and 120 become 10, 11 and 12, for a mean of about 11.
                    case 0:     // L1 Amp
                        arrData[0] = packet[4];
                        arrData[1] = packet[3];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp1 = int16 * 0.1;

                        arrData[0] = packet[6];
                        arrData[1] = packet[5];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp2 = int16 * 0.1;

                        arrData[0] = packet[8];
                        arrData[1] = packet[7];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp3 = int16 * 0.1;

                        panel.UpdateValue(item.Address, string.Format("{0}", (dAmp1 + dAmp2 + dAmp3) / 3));
                        
                        break;
                    case 3:     // L2 Amp
                        // The currents at bytes 9 to 14 (registers 203 to 205) are hundredths, as
                        // the tile and the detail view read them.
                        arrData[0] = packet[10];
                        // Averaged as in case 0 but with the 0.01 scale, so raw 1000, 1010 and
                        // 1020 give a mean of about 10.1.
                        arrData[1] = packet[9];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp1 = int16 * 0.01;

                        arrData[0] = packet[12];
                        arrData[1] = packet[11];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp2 = int16 * 0.01;

                        arrData[0] = packet[14];
                        arrData[1] = packet[13];
                        int16 = BitConverter.ToInt16(arrData, 0);
                        dAmp3 = int16 * 0.01;

                        panel.UpdateValue(item.Address, string.Format("{0}", (dAmp1 + dAmp2 + dAmp3) / 3));
                        break;
                   
                    // Bytes 15 and 16 form one signed value, which is multiplied by 10.0 and
                    // rounded to three decimals. Raw 5 is shown as 50.
                    case 6:     // 인버터 주파수
                        arrData[0] = packet[16];
                        arrData[1] = packet[15];
                        int16 = BitConverter.ToInt16(arrData, 0);

                        panel.UpdateValue(item.Address, string.Format("{0}", Math.Round(int16 * 10.0, 3)));
                        break;
                    // Bytes 23 to 26 arrive most significant first and are reversed into arrData
                    // so ToInt32 can read them on a little-endian host. For example, 00 00 01 00
                    // gives 256, shown as 25.6 after scaling by 0.1 and rounding to three
                    // decimals.
                    case 10:    // 인버터 적산 동력
                        arrData[0] = packet[26];
                        arrData[1] = packet[25];
                        arrData[2] = packet[24];
                        arrData[3] = packet[23];
                        int32 = BitConverter.ToInt32(arrData, 0);

                        panel.UpdateValue(item.Address, string.Format("{0}", Math.Round(int32 * 0.1, 3)));
                        break;
                }
            }
        }
    }
}
