/*
 * Refreshes a floor plan panel from a controller packet through the status, trend, system and
 * output steps, with one protocol lookup shared by the last three. The trend override handles two
 * addresses specially. Address 254 takes its scale and decimal count from a flag word at 245, and
 * 255 switches its trend item's Name and Unit from a flag word at 204. All other items are scaled
 * by Multiply and written with one decimal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC400STEPPRESSUREV447001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400STEPPRESSUREV447001 mInstance = null;
        public static FPP_SCDDC400STEPPRESSUREV447001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC400STEPPRESSUREV447001();
                return mInstance;
            }
        }
        protected FPP_SCDDC400STEPPRESSUREV447001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input returns before any panel change.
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
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;
            string imgName = string.Empty;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Decodes the item's signed high-byte-first word before offset is reused for a
                // flag position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                switch (trend.Address)
                {
                    case 254:
                        offset = CalAddress.mGetConverterAddressPos(245);
                        // A zero in the flag's low byte means a fixed 0.01 scale and two decimals,
                        // so raw 250 shows as 2.50; otherwise Multiply and one decimal apply.
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F2}", addressValue * 0.01));
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
                    case 255:
                        offset = CalAddress.mGetConverterAddressPos(204);
                        // Name and Unit are set on the trend item object itself, and the value
                        // below is scaled by Multiply whichever branch runs.
                        if (packet[offset + 1] == 0)
                        {
                            trend.Name = "HP";
                            trend.Unit = "Bar";
                        }
                        else
                        {
                            trend.Name = Res2Str("control_temper");
                            trend.Unit = "℃";
                        }
                        // Written on every packet regardless of the flag, and the item's enable
                        // state is not touched.
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        break;
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }
    }
}
