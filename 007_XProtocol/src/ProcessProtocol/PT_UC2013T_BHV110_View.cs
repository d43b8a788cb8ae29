/*
 * Connects the protocol to the UI. It creates the detail view, builds the summary tile with
 * placeholder texts, and refreshes that tile from each received packet. It also forwards
 * floor-plan updates to the matching panel handler and sends run and stop commands.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Common;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers get it ready to show.
            BaseDetailView view = new DV_UC2013T_BHV110(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts such as -0℃ stay on the tile until UpdateUIForControllerItem
            // writes the first real values.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name,
                "실내온습도", "-0℃/-0%",
                "브라인온도", "-0℃",
                "품온온도", "-0℃",
                Res2Str("discharge_temper"), "-0℃",
                4);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values in the packet are signed 16-bit numbers stored high byte first. Each pair is
        /// swapped into data_for_sub, so BitConverter, which reads in machine byte order, decodes
        /// it correctly on a little-endian host. For example, packet[103] = 0x00 and packet[104] =
        /// 0xD7 give 215, shown as 21.5, while 0xFF and 0x9C give -100, shown as -10.0.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data_for_sub = new byte[2];
            data_for_sub[0] = packet[104];
            data_for_sub[1] = packet[103];
            short msb = BitConverter.ToInt16(data_for_sub, 0);
            data_for_sub[0] = packet[106];
            data_for_sub[1] = packet[105];
            short lsb = BitConverter.ToInt16(data_for_sub, 0);
            item.Value1Current = string.Format("{0:F1}℃/{1:F1}%", msb * 0.1, lsb * 0.1);

            data_for_sub[0] = packet[108];
            data_for_sub[1] = packet[107];
            msb = BitConverter.ToInt16(data_for_sub, 0);
            item.Value2Current = string.Format("{0:F1}℃", msb * 0.1);
            // The third and fourth values are refreshed and shown only while packet[84] and
            // packet[86] are nonzero. Otherwise their previous text is kept but hidden.
            if (packet[84] > 0)
            {
                data_for_sub[0] = packet[118];
                data_for_sub[1] = packet[117];
                msb = BitConverter.ToInt16(data_for_sub, 0);
                item.Value3Current = string.Format("{0:F1}℃", msb * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if (packet[86] > 0)
            {
                data_for_sub[0] = packet[120];
                data_for_sub[1] = packet[119];
                msb = BitConverter.ToInt16(data_for_sub, 0);
                item.Value4Current = string.Format("{0:F1}℃", msb * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // The running and warning flags are copied from the controller rather than read from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_UC2013TBHV110001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager.ChangeBit at address 246, passing bRun
            // together with the "Run" and "Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
